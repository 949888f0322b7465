/*
 * Login screen. It plays track 0, shows the test ID field when debug is on, and from Go starts
 * either a test login or Core.core.WXLogin. The public methods let callers set its text, notice,
 * maintenance panel and update progress. Escape uses the same two-press quit window as the lobby,
 * and F6 jumps straight to the FPF table.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;
using System;


public class Login : MonoBehaviour {
    public GameObject WXLoginBtn;
    public InputField TestID;
    public Text notice;
    public Text txt;
    public Slider process;
    int quitconfirm = 0;

    void Start()
    {
        BackGroundMusic.Change(0);
        if (Core.core.debug)
        {
            TestID.gameObject.SetActive(true);
        }
    }

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            if (quitconfirm == 0)
                StartCoroutine(ConfirmQuit());
            quitconfirm++;
            // Unlike the lobby, the hint is shown on every press.
            Creat.Hint("再按一次退出游戏", 2f, false);
        }

        if(Input.GetKeyDown(KeyCode.F6))
        {
            Creat.Main("FPF");
            // Opens the table without logging in.
            Destroy(gameObject);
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
            quitconfirm = 0;
        }  
    }


    public void TXT(string value)
    {
        txt.text = value;
    }

    public void Mantain()
    {
        txt.text = "维护中";
        transform.FindChild("mantain").gameObject.SetActive(true);
    }

    public void Notice(string content)
    {
        notice.text = content;
    }
    public void Go()
    {
        if (Core.core.debug)
        {
            // Debug path: the typed ID is prefixed and passed with a random 1 or 2 (the upper
            // bound is exclusive), then the connection starts.
            Core.joy1.SetUser("HOM" + TestID.text, "HOM" + "\u2001" + TestID.text, UnityEngine.Random.Range(1, 3), "null");
            Core.core.Connect();
        }else
        {
            Core.core.WXLogin();
               
        }
        // Hidden to block repeat presses; EnableWXLogin shows it again.
        WXLoginBtn.SetActive(false);
    }

    public void EnableWXLogin()
    {
        WXLoginBtn.SetActive(true);
        txt.text = string.Empty;
        transform.FindChild("mantain").gameObject.SetActive(false);
    }

    void StartUpdate()
    {
        // Only Android shows the in-app progress bar; other platforms get a text prompt instead.
        if(Application.platform == RuntimePlatform.Android)
        {
            process.gameObject.SetActive(true);
        }else
        {
            txt.text = "请在浏览器中完成更新和安装";
        }
    }

    void UpdateAndroid(string address)
    {
        Core.core.GetComponent<Android>().UpdateApp(address);
    }

    void UpdateIOS(string address)
    {
        iOS.OpenSafari(address);      
    }

    public void Updating(float num)
    {
        // Takes a percentage; for example, 45 sets the slider to 0.45.
        process.value = num / 100;
    }


}
