/*
 * While a PHZCard is being dragged, moving the pointer onto this zone sets the shared Confirm flag
 * and shows the on sprite, and leaving it clears both; enabling resets it.
 */
using UnityEngine;
using UnityEngine.UI;
using MyClasses;
public class FPFOutCard : MonoBehaviour
{
    public static bool Confirm = false;
    public Sprite on, off;
	void OnEnable () {
		GetComponent<Image>().sprite = off;
        Confirm = false;
	}
	void Update () {
	
	}
	public void OnPointerEnter(){
		if(PHZCard.DragingCard != null)
		{
			Confirm  = true;
			GetComponent<Image>().sprite = on;
		}
	}
	public void OnPointerOut(){
		if(PHZCard.DragingCard != null)
		{
            Confirm = false;
			GetComponent<Image>().sprite = off;
		}
	}

    
}
