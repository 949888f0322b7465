/*
 * Fades the attached Image from clear to black over 0.3 seconds, ending at alpha To/255; for
 * example, 170 gives about 0.67.
 */
using UnityEngine;
using UnityEngine.UI;

public class GoDark : MonoBehaviour {
    Image img;
    public int To = 170;

	void Start () {
        img = GetComponent<Image>();
        img.color = Color.clear;
        iTween.ValueTo(gameObject, iTween.Hash("from", 0, "to", To, "time", 0.3f, "easetype", iTween.EaseType.linear, "onupdate", "Value"));
	}

    void Value(int value)
    {
        img.color = new Color(0,0,0,(float)value / 255);
    }
}
