/*
 * Chat panel that sends a smile, a voice clip or typed text as interaction codes 10, 11 and 13.
 * The reply reaches Send by method name, and on success Send clears and closes the panel.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class Interaction : MonoBehaviour {
    public InputField chat;

	void Start () {
	
	}

    public void Close()
    {
        Destroy(gameObject);
    }

    public void SendSmile(int value)
    {
        Core.joy1.SendInteraction(10, value, gameObject, "Send");
    }

    public void SendVoice(int value)
    {
        Core.joy1.SendInteraction(11, value, gameObject, "Send");
    }

    public void SendChat()
    {
        // Empty text is not sent.
        if(chat.text!=string.Empty)
        {
            Core.joy1.SendInteraction(13, chat.text, gameObject, "Send");
        }
    }
    
    void Send(Dictionary<byte, object> paras)
    {
        // On error the panel stays open and keeps its text.
        if (Core.HasError(paras))
        {
            return;
        }
        chat.text = string.Empty;
        Destroy(gameObject);
    }
}
