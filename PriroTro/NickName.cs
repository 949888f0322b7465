/*
 * Shows a nickname inside a masked box and, when the text is wider than the box, scrolls it back
 * and forth with no end. Begin sets the text, waits for layout to size it, then picks two end
 * positions by alignment. Move, LeftLanding and RightLanding then chain iTween callbacks to
 * ping-pong between those ends, pausing two seconds at each.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;


public class NickName : MonoBehaviour {
    public string nickname;
    RectTransform txtrect;
    RectTransform maskrect;
    float left;
    float right;

    void OnEnable()
    {
        maskrect = GetComponent<RectTransform>();
        txtrect = transform.GetChild(0).GetComponent<RectTransform>();
        StartCoroutine(Begin());

        // Clears children left on the text by an earlier name. The deferred destroy runs before
        // Begin sets the new name a frame later.
        for (int i = 0; i < txtrect.childCount; i++ )
        {
            Destroy(txtrect.GetChild(i).gameObject);
        }
 

    }

    void Update()
    {
    }

    IEnumerator Begin()
    {
        yield return new WaitForEndOfFrame();
        ShowOffEmoji.SetName(transform.GetChild(0).GetComponent<Text>(), nickname);

        // The second frame lets the layout update the text width that is read below.
        yield return new WaitForEndOfFrame();
        GetComponent<RectMask2D>().enabled = true;

        txtrect.anchoredPosition = new Vector2(-1,0);

        yield return new WaitForSeconds(1);
        // Names that fit the box stay still.
        if(txtrect.sizeDelta.x > maskrect.sizeDelta.x)
        {
            if (transform.GetChild(0).GetComponent<Text>().alignment == TextAnchor.MiddleCenter)
            {
                // Centred text scrolls symmetrically: with a mask 100 wide and text 160 wide, the
                // offset is -30, so the text moves between -30 and 30.
                float offset = (maskrect.sizeDelta.x - txtrect.sizeDelta.x) / 2; 
                Move(offset,-offset);
            }

            if (transform.GetChild(0).GetComponent<Text>().alignment == TextAnchor.MiddleLeft)
            {
                // Left-aligned text in the same example moves from 0 to -60; right-aligned text
                // below uses 60 and 0.
                float offset = maskrect.sizeDelta.x - txtrect.sizeDelta.x; 
                Move(0,offset);
            }
            
            if (transform.GetChild(0).GetComponent<Text>().alignment == TextAnchor.MiddleRight)
            {
                float offset = maskrect.sizeDelta.x - txtrect.sizeDelta.x;
                Move(-offset,0);
            }
        }
    }

    void Move(float left, float right)
    {
        this.left = left;
        this.right = right;
        // Uses speed rather than time, so travel time grows with distance. On completion it hands
        // off to LeftLanding.
        iTween.ValueTo(gameObject, iTween.Hash("from", txtrect.anchoredPosition.x, "to", left, "speed", 20f, "onupdate", "ValueUpdate", "oncomplete", "LeftLanding", "easetype", iTween.EaseType.linear));
    }

    void ValueUpdate(float x)
    {
        txtrect.anchoredPosition = new Vector2(x,txtrect.anchoredPosition.y);
    }

    void LeftLanding()
    {
        // Each leg waits 2 seconds, heads to the other end, then hands back, so the loop never
        // stops on its own.
        iTween.ValueTo(gameObject, iTween.Hash("from", txtrect.anchoredPosition.x, "to", right, "speed", 20f, "delay", 2f, "onupdate", "ValueUpdate", "oncomplete", "RightLanding", "easetype", iTween.EaseType.linear));
    }

    void RightLanding()
    {
        iTween.ValueTo(gameObject, iTween.Hash("from", txtrect.anchoredPosition.x, "to", left, "speed", 20f, "delay", 2f, "onupdate", "ValueUpdate", "oncomplete", "LeftLanding", "easetype", iTween.EaseType.linear));
    }

    
}
