/*
 * Plays an emote on the first child by loading all sprites under Smile/<anim> and showing them at
 * eight frames per second. The whole set repeats a per-animation number of times, and then the
 * bubble and its child are hidden again.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class Smile : MonoBehaviour {
	Sprite[] sprites;
	int loop = 1;
	public void Show(int anim)
	{
		Debug.Log (anim);
		GetComponent<Image>().enabled = true;
		transform.GetChild (0).gameObject.SetActive (true);
		// An animation missing from the switch keeps the old loop value. After a finished run that
		// value is 0, so the decrement gives -1 and the animation plays once.
		switch (anim) {
		case 0:
			loop = 4;break;
		case 1:
			loop = 2;break;
		case 2:
			loop = 2;break;
		case 3:
			loop = 6;break;
		case 4:
			loop = 3;break;
		case 6:
			loop = 4;break;
		case 8:
			loop = 3;break;
		}
		sprites = Resources.LoadAll<Sprite>("Smile/"+anim); 
		StopAllCoroutines ();
		StartCoroutine (Play());
	}
	IEnumerator Play(){
		for(int i = 0;i<sprites.Length;i++){
			transform.GetChild (0).GetComponent<Image>().sprite = sprites[i];
			yield return new WaitForSeconds(0.125f);
		
		}
		loop--;
		if (loop > 0) {
			StartCoroutine (Play());
		} else{
			sprites.Initialize();
			GetComponent<Image>().enabled = false;
			transform.GetChild (0).gameObject.SetActive (false);
		}

		
	}



}
