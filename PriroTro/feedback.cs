/*
 * Sends the feedback text and the sender field to the server, and closes the form once a reply
 * arrives without error.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class feedback : MonoBehaviour {
	public InputField Content;
	public InputField sender;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	public void Submit(){
		// Empty or one-character text is not sent.
		if (Content.text.Length > 1) {
			Core.joy1.Feedback(Content.text,sender.text,gameObject,"FeedBack");
		}
	}

	public void Close(){		   
		Destroy (gameObject);
	}
	void FeedBack(Dictionary<byte, object> paras)
	{
		if (Core.HasError (paras))
		{
			return;
		}
		Creat.Hint ("提交反馈成功，感谢您的支持");
		Close ();
	}
}
