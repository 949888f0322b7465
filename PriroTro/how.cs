/*
 * Help panel whose only behaviour is removing itself when closed.
 */
using UnityEngine;

public class how : MonoBehaviour {
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void Close() {
		Destroy (gameObject);
	}
}
