/*
 * Lobby screen. On start it plays track 1, fills in the avatar, ID and room-card count, then asks
 * the server for a fresh count. Server replies arrive by method name at RefreshCard and
 * BenifitBack, and both read the card count from key 99. Escape uses a two-press quit window.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using System.Collections;

public class Lobby : MonoBehaviour {
    public Head head;
    public NickName nickname;
    public Text roomcard;
    public Text ID;
    public int round;
    public int xi;
    int quitconfirm = 0;

	void Start () 
    {
        BackGroundMusic.Change(1);
        head.Init(Core.joy1.user.headimgurl);
        ID.text = "ID: " + Core.joy1.user.fakeid;
        roomcard.text = Core.joy1.user.card + "张";

        // The count shown above is the cached value until this reply lands.
        Core.joy1.RefreshCard(gameObject, "RefreshCard");

    
    }

    void RefreshCard(Dictionary<byte,object> paras)
    {
        if (Core.HasError(paras)) return;
        Core.joy1.user.card = (int)paras[(byte)99];
        roomcard.text = Core.joy1.user.card + "张";
    }

    public void Refresh()
    {
        roomcard.text = Core.joy1.user.card + "张";
    }
    
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            // The first press starts a two-second window, and a second press inside it quits; for
            // example, presses at 0s and 1.5s make the count 2 at the check.
            if(quitconfirm==0)
                StartCoroutine(ConfirmQuit());
            quitconfirm++;
            // Avoids stacking a second hint while one is already open.
            if(!Creat.self.HintWindow)
                Creat.Hint("再按一次退出游戏", 2f, false);
        }
    }

    IEnumerator ConfirmQuit()
    {
        yield return new WaitForSeconds(2);
        if (quitconfirm >= 2)
        {
            Application.Quit();
        }
        else
        {
            // Too few presses, so the window resets.
            quitconfirm = 0;
        }         
    }


    public void ShareScreenShot()
    {
        Core.core.ShareScreenShot();
    }

    public void OpenWindow(string window)
    {
        Creat.Window(window);
    }

    public void CreatGame()
    {
        // The reply goes to the CallBack instance rather than to this lobby, and round and xi are
        // taken as set on this component.
        Core.joy1.CreatDesk(phzgame.FPF1, round, xi, CallBack.instance.gameObject, "EnterFPFDesk");
    }

    public void Benifit()
    {
        Core.joy1.Benefit(gameObject, "BenifitBack");
        Debug.Log("benifit");
    }

    void BenifitBack(Dictionary<byte, object> paras)
    {
        if (Core.HasError(paras))
        {
            return;
        }
        Core.joy1.user.card = (int)paras[(byte)99];
        roomcard.text = Core.joy1.user.card + "张";
    }

    public void MyInfo()
    {
        Creat.Window("info").GetComponent<info>().Set(Core.joy1.user.nickname,Core.joy1.user.sex,Core.joy1.user.headimgurl,Core.joy1.user.fakeid.ToString(),Core.joy1.user.ip,true);
    }
}
