/*
 * Displays one word, a group of cards, as small card images on its children. It also animates the
 * word flying between transforms, with an optional reparent when it lands.
 */
using UnityEngine;
using UnityEngine.UI;

public class PHZWord : MonoBehaviour
{
	
	public MyClasses.FPFWord word;
	Transform myparent;

	void Start()
	{
		// Needs at least as many children as cards; unused children keep their current state.
		for(int i = 0; i < word.cards.Count; i++)
		{
			transform.GetChild(i).GetComponent<Image>().sprite = Core.core.PHZSmallCards[word.cards[i]];
			transform.GetChild(i).gameObject.SetActive(true);
            // The card at index mark is tinted slightly grey.
            if(word.mark == i)
            {
                transform.GetChild(i).GetComponent<Image>().color = new Color(0.9f,0.9f,0.9f,0.9f);
            }
		}
	}

	public void Move(Transform from, Transform to, bool scaleup, bool setparentonlanding = false)
	{
		if(from != null)
			transform.position = from.position;
		float speed = 150f;
		if(scaleup)
		{
			// The scale and move tweens run at the same time.
			transform.localScale = Vector3.zero;
			iTween.ScaleTo(gameObject,Vector3.one, 0.7f);
		}else
		{
			iTween.ScaleTo(gameObject,Vector3.zero, 0.7f);
		}
		if(setparentonlanding)
		{
			myparent = to;
			// The target position is captured now, so moving to afterward does not change the
			// path.
			iTween.MoveTo(gameObject,iTween.Hash("position", to.position, "speed", speed, "oncomplete", "SetParent", "easetype", iTween.EaseType.easeOutQuad));
		}else
		{
			iTween.MoveTo(gameObject,iTween.Hash("position", to.position, "speed", speed, "easetype", iTween.EaseType.easeOutQuad));
		}
	}

	void SetParent()
	{
		// Keeps local values rather than world position, and forces scale to one regardless of the
		// shrink tween.
		transform.SetParent(myparent, false);
		transform.localScale = Vector3.one;
	}

	void Update()
	{
	}
}
