/*
 * Flies a card group to a target with iTween. On arrival it copies each child's colour onto the
 * target's child at the same index, then destroys itself.
 */
using UnityEngine;
using UnityEngine.UI;

public class bichicards : MonoBehaviour {
	Transform Target;
	// Use this for initialization
	void Start () {
	}

	public void Flyto(Transform target){
		Target = target;
		// The moving card no longer takes clicks.
		transform.GetChild (0).GetComponent<Image>().raycastTarget = false;
		iTween.MoveTo (gameObject, iTween.Hash ("position", target.position, "oncomplete", "landing", "time",0.4f,"delay",0.1f));
	}

	void landing(){
		if(Target !=null)
			for(int i = 0;i<Target.childCount;i++)
				Target.GetChild(i).GetComponent<Image>().color = transform.GetChild (i).GetComponent<Image>().color;
	

		Destroy (gameObject);
	}
	
	// Update is called once per frame
	void Update () {
	}
}
