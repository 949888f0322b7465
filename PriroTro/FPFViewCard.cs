/*
 * Sets this Image to the small card sprite at index card, once, on start.
 */
using UnityEngine;
using UnityEngine.UI;

public class FPFViewCard : MonoBehaviour {
	public int card;
	// Use this for initialization
	void Start () 
	{
		GetComponent<Image>().sprite = Core.core.PHZSmallCards[card];
	}
	
	void Update () {
	
	}
}
