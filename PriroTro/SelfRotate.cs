/*
 * Spins the object continuously, with rotate giving degrees per second about each axis.
 */
using UnityEngine;

public class SelfRotate : MonoBehaviour {
	public Vector3 rotate;
	
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		transform.Rotate(rotate * Time.deltaTime);
	}
}
