/*
 * Plays a frame-by-frame sprite animation on this object's Image and plays the named voice clip
 * once at start. After delay seconds it shows each sprite in anim, with space seconds between
 * frames. After enddelay it fades alpha from 1 to 0 over one second and destroys the parent
 * object.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class GiftAnim : MonoBehaviour
{

    public float delay;
    public float enddelay;
    public Sprite[] anim;
    int index = 0;
    public float space;
    public string sound;
    // Use this for initialization
    void Start()
    {
        StartCoroutine(Animation(delay));
        Core.PlayOneShot("Voice/" + sound);
    }

    IEnumerator Animation(float time)
    {
        yield return new WaitForSeconds(time);
        GetComponent<Image>().sprite = anim[index];
        index++;
        if (index == anim.Length)
        {
            StartCoroutine(End());
        }
        else
        {
            StartCoroutine(Animation(space));
        }
    }

    IEnumerator End()
    {
        yield return new WaitForSeconds(enddelay);
        // iTween calls Alpha by name with each interpolated value.
        iTween.ValueTo(gameObject, iTween.Hash("from", 1f, "to", 0, "time", 1f, "onupdate", "Alpha"));
        yield return new WaitForSeconds(1f);
        Destroy(transform.parent.gameObject);
    }

    void Alpha(float a)
    {
        GetComponent<Image>().color = new Color(1, 1, 1, a);
    }
}
