/*
 * Flashes an action icon on the first child for one second, with the sprite picked from types by
 * the action code.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using MyClasses;

public class fpfsay : MonoBehaviour {
	
	public Sprite[] types;
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}
	public void say(int type)
	{
		var ind = 0;
		switch (type) {
		// Codes 31, 32, 33, 43, 44 and 100 map to sprites 0 to 5; any other code shows sprite 0.
		case 31:ind = 0;break;
		case 32:ind = 1;break;
		case 33:ind = 2;break;
		case 43:ind = 3;break;
		case 44:ind = 4;break;
		case 100:ind = 5;break;
		}
		transform.GetChild (0).GetComponent<Image> ().sprite = types [ind];		
		// Stopping the running show restarts the one-second timer when a new icon arrives.
		StopAllCoroutines ();
		StartCoroutine (show ());
	}

	IEnumerator show(){
		GetComponent<Image>().enabled = true;
		transform.GetChild (0).gameObject.SetActive (true);
		
		yield return new WaitForSeconds (1f);
		GetComponent<Image>().enabled = false;
		transform.GetChild (0).gameObject.SetActive (false);
	}
}
