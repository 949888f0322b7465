using UnityEngine;

public class ConfirmOrCancel : MonoBehaviour {

    GameObject back;
    string func = string.Empty;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    public void Open(GameObject go, string Func)
    {
        back = go;
        func = Func;
    }

    public void YesOrNo(bool result)
    {
        back.SendMessage(func, result, SendMessageOptions.DontRequireReceiver);
        gameObject.SetActive(false);
    }
}
