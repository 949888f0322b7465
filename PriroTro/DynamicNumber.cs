/*
 * Shows front, a number and back in a Text, and animates the number from one integer to another
 * with iTween. Set shows the start value, waits 2 seconds and then tweens for 1.5 seconds, calling
 * ValueUpdate by name on each step.
 */
using UnityEngine;
using UnityEngine.UI;

public class DynamicNumber : MonoBehaviour {

    string fronttxt;
    string backtxt;

	// Use this for initialization
	void Start () {
	    
	}

    public void Set(string front,int from,int to,string back)
    {
        fronttxt = front;
        backtxt = back;
        GetComponent<Text>().text = front + from + back;
        iTween.ValueTo(gameObject, iTween.Hash("from", from, "to", to, "delay", 2f, "time", 1.5f, "onupdate", "ValueUpdate"));
    }

    void ValueUpdate(int value)
    {
        GetComponent<Text>().text = fronttxt + value + backtxt;
    }
	
	// Update is called once per frame
	void Update () {
	    
	}
}
