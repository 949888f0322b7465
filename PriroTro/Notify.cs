/*
 * Scrolling marquee for the static queue list. Run shows the first message and StartRun slides it
 * across the bar. RunOver then drops that message and plays the next one, or destroys the notify
 * window when none remain.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;

public class Notify : MonoBehaviour {
    public RectTransform words;
    public RectTransform helper;
    public RectTransform rect;
    public RectTransform notify;
    public static List<string> list = new List<string>();
	void Start () 
    {
        // The bar sits 70 lower when no lobby window exists.
        if(Core.windows["lobby"])
        {
            notify.anchoredPosition = Vector2.zero;
        }else
        {
            notify.anchoredPosition = new Vector2(0,70);
        }
        Run();
	}
    
    public void Run()
    {
        if(list.Count == 0)
        {
            Destroy(Core.windows["notify"]);
            return;
        }
        words.GetComponent<Text>().text = list[0];
        // Restarting cancels any pending StartRun.
        StopAllCoroutines();
        StartCoroutine(StartRun());
    }

    IEnumerator StartRun()
    {
        // Waits a frame so that the text width reflects the new message.
        yield return new WaitForEndOfFrame();
        words.GetComponent<Text>().color = new Color(1, 1, 1, 0.7f);
        words.anchoredPosition = new Vector2(rect.sizeDelta.x, 0);
        helper.anchoredPosition = new Vector2(-words.sizeDelta.x, 0);

        // Duration scales with distance at about 100 units per second; for example, text 300 wide
        // on an 800-wide bar takes 11 seconds.
        iTween.MoveTo(gameObject, iTween.Hash("position", helper.transform.position, "time", words.sizeDelta.x / 100 + rect.sizeDelta.x / 100, "oncomplete", "RunOver", "easetype", iTween.EaseType.linear));
        
    }

    void RunOver()
    {
        list.RemoveAt(0);
        if(list.Count > 0)
        {
            Run();
        }else
        {
            Destroy(Core.windows["notify"]);
        }
    }
}
