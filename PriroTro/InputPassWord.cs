/*
 * Keypad for a six-digit room number. Each digit adds a sprite under lines and a character to
 * InputNumber, and the sixth digit triggers Enter. Enter finds the server whose number range holds
 * the room, then either joins directly when already connected to that server or connects to the
 * other one. The server reply comes back to EnterDesk by method name.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class InputPassWord : MonoBehaviour {

    public Sprite[] numbers;
    public Transform lines;
    public GameObject numprefab;
    public string InputNumber;
	void Start () {
	
	}
	
	void Update () {
	
	}

    public void Input(int num)
    {
        // The child count of lines is the digit count and must stay in step with InputNumber.
        if (lines.childCount < 6)
        {
            GameObject go = Instantiate(numprefab);
            go.GetComponent<Image>().sprite = numbers[num];
            go.transform.SetParent(lines, false);
            go.SetActive(true);
            InputNumber = InputNumber + num.ToString();
            if (lines.childCount == 6)
            {
                Enter();
            }
        }
    }

    public void Del()
    {
        if (lines.childCount > 0)
        {
            Destroy(lines.GetChild(lines.childCount - 1).gameObject);
            // Removes the matching last character so the string stays aligned with the sprites.
            InputNumber = InputNumber.Remove(InputNumber.Length - 1);
        }
    }

    public void Close()
    {
        Destroy(gameObject);
    }

    void Enter()
    {        
        // Leading zeros are dropped; for example, "012345" becomes 12345.
        int num = int.Parse(InputNumber);
        bool legal = false;
        // ips, starts and ends are parallel arrays; the first range that contains the number wins.
        for (int i = 0; i < Core.core.ips.Length; i++)
        {
            int start = int.Parse(Core.core.starts[i]);
            int end = int.Parse(Core.core.ends[i]);
            if (num >= start && num <= end)
            {
                legal = true;
                if (Core.core.SvrIP == Core.core.ips[i])
                {
                    Core.joy1.EnterDesk(phzgame.FPF1, num, gameObject, "EnterDesk");
                }
                else
                {
                    Creat.Hint("加载中...");
                    Core.core.ConnectToOthSvr(Core.core.ips[i], num);
                }
                break;
            }
        }
        // No range matched, so the digits are cleared for a new attempt.
        if (!legal)
        {
            Creat.Hint("房间号不存在");
            // Destroy is deferred to the end of the frame, so child indices stay valid during this
            // loop.
            for (int i = 0; i < lines.childCount; i++)
            {
                Destroy(lines.GetChild(i).gameObject);
            }
            InputNumber = string.Empty;
        }
    }

    void EnterDesk(Dictionary<byte, object> paras)
    {
        if (Core.HasError(paras))
        {
            for (int i = 0; i < lines.childCount; i++)
            {
                Destroy(lines.GetChild(i).gameObject);
            }
            InputNumber = string.Empty;
            return;
        }
        // On success the FPF table opens, the lobby closes and the desk state is read from reply
        // key 100. Only then is the keypad destroyed.
        Creat.Main("FPF");
        Destroy(Core.windows["lobby"]);
        FPFPlayers.desk = Core.joy1.DeSerialize<MyClasses.FPFDesk>(paras[(byte)100]);
        Close();
    }
}
