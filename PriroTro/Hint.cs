/*
 * Popup text that destroys itself after a timeout or, unless disabled, on any left click. The
 * SetHint overloads start the timer. ForceHint and TimeOutReStart start no timer, turn off
 * click-to-close and rename the object to "force", so those hints stay until something else
 * destroys them.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.SceneManagement;


public class Hint : MonoBehaviour {
    public Text content;
    bool ClickToDestroy = true;

    void Start()
    {
    }

    void Update()
    {
        // Checked every frame, so any left click anywhere closes the hint while the flag is true.
        if (Input.GetMouseButtonDown(0) && ClickToDestroy)
        {
            Destroy(gameObject);
        }
    }

    public void SetHint(string words)
    {
        content.text = words;
        // The default lifetime is four seconds.
        StartCoroutine(Destroy(4));
    }

    public void SetHint(string words, float time, bool clicktodestroy)
    {
        content.text = words;
        ClickToDestroy = clicktodestroy;
        StartCoroutine(Destroy(time));
    }

    public void ForceHint(string words)
    {
        content.text = words;
        ClickToDestroy = false;
        name = "force";
        
    }

    public void DelayHint(string words, float delay, float time)
    {
        content.text = words;
        transform.FindChild("back").gameObject.SetActive(false);
        transform.FindChild("content").gameObject.SetActive(false);
    }

    IEnumerator Delay(float delay, float time)
    {
        // Shows back and content only after delay, keeps them visible for time, then destroys the
        // object.
        yield return new WaitForSeconds(delay);
        transform.FindChild("back").gameObject.SetActive(true);
        transform.FindChild("content").gameObject.SetActive(true);
        yield return new WaitForSeconds(time);
        Destroy(gameObject);
    }

    /// <summary>
    /// The inner call passes a GameObject, so it resolves to Unity's Destroy and not to this
    /// coroutine.
    /// </summary>
    IEnumerator Destroy(float t)
    {
        yield return new WaitForSeconds(t);
        Destroy(gameObject);
    }

    public void TimeOutReStart(string words)
    {
        ClickToDestroy = false;
        content.text = words;
        name = "force";
        
    }

    IEnumerator TimeOut()
    {
        // After eight seconds, reloads scene index 0.
        yield return new WaitForSeconds(8);
         SceneManager.LoadScene(0);
    }

}
