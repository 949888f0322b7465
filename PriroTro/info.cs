/*
 * Fills a player-info panel with name, sex label, ID, IP and avatar, then shows either a quit
 * button or gift controls and resizes the "board" child to fit. Gift sending uses the seat stored
 * by SetWithGift.
 */
using UnityEngine;
using UnityEngine.UI;
using ExitGames.Client.Photon;
using System.Collections.Generic;

public class info : MonoBehaviour
{
    public Head head;
    public NickName NAME;
    public Text SEX;
    public Text ID;
    public Text IP;
    public GameObject quitbtn;
    public GameObject gift;
    /// <summary>
    /// Target seat for gifts; stays -1 unless SetWithGift ran first.
    /// </summary>
    int toseat = -1;
    void Start()
    {

    }
    public void Set(string Name, int sex, string headurl, string id, string ip, bool enablequitbtn)
    {
        NAME.nickname = Name;
        // Only 2 picks the first label; any other value, including 0, shows the second.
        SEX.text = (sex == 2) ? "女" : "男";
        ID.text = id;
        IP.text = ip;
        head.Init(headurl);

        if (enablequitbtn)
        {
            quitbtn.SetActive(true);
            // The board is resized to 327x300 only when the quit button shows; otherwise its size
            // is left as is.
            transform.FindChild("board").GetComponent<RectTransform>().sizeDelta = new Vector2(327, 300);
        }
    }
    public void SetWithGift(string Name, int sex, string headurl, string id, string ip, int tseat)
    {
        toseat = tseat;
        NAME.nickname = Name;
        SEX.text = (sex == 2) ? "女" : "男";
        ID.text = id;
        IP.text = ip;
        head.Init(headurl);

        gift.SetActive(true);
        transform.FindChild("board").GetComponent<RectTransform>().sizeDelta = new Vector2(360, 320);
    }
    public void SendGift(int num)
    {
        // Passes the local seat, toseat, this object and the name "SendGift", which the dictionary
        // overload below shares.
        Core.joy1.SendGift(FPFPlayers.desk.yourSeat, toseat, num, gameObject, "SendGift");
    }
    void SendGift(Dictionary<byte, object> paras)
    {
        // The dictionary's contents are ignored; the panel just closes.
        Close();
    }
    public void Close()
    {
        Destroy(gameObject);
    }
    void Update()
    {
    }
    public void Disconnect()
    {
        // The flag is set before disconnecting.
        CallBack.ReLoadOnDisconnect = true;
        Core.joy1.DisconnectServer();
    }
}
