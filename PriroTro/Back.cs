/*
 * Runs the WeChat sign-in chain as coroutines. A code is exchanged for tokens, the token is
 * checked and refreshed if needed, and the user profile is fetched before Core.core.Connect is
 * called. Tokens are kept both in Core.joy1 and in PlayerPrefs. Each failure posts a text line to
 * the login window's TXT handler.
 */
using UnityEngine;
using System.Collections;
using LitJson;
using MyClasses;

public class Back : MonoBehaviour {

	public void WeChatBack(string msg)
	{
		// Any non-empty message re-enables the WeChat login entry on the login window.
		if (msg != string.Empty)
		{
			Core.windows["login"].GetComponent<Login>().EnableWXLogin();
		}
	}
	public void WXGetToken(string code)
	{
		StartCoroutine(WXApplyToken(code));
	}

	public void CheckAccessToken()
	{
		// Both stored values must be non-empty for the chain to start at the check step; otherwise
		// nothing is started.
		if (Core.joy1.AccessToken != string.Empty && Core.joy1.OpenID != string.Empty)
		{
			StartCoroutine(WXCheckToken());   
		}
		else
		{
		}

	}

	private IEnumerator WXApplyToken(string code)
	{
		string url = Core.joy1.GetApplyTokenURL(code);
        Debug.Log("WXApplyToken");
		WWW www = new WWW(url);

		yield return www;

		if (string.IsNullOrEmpty(www.error))
		{

			JsonData jd=JsonMapper.ToObject(www.text);
			// An errcode key in the reply marks a failed exchange, so the token fields are not
			// read.
			if (jd.ContainsKey("errcode"))
			{
				Core.windows["login"].SendMessage("TXT", "微信登陆Apply:" + jd["errcode"]);
				yield break;
			}
			Core.joy1.SetRefreshToken((string)jd["refresh_token"]);
			Core.joy1.SetAccessToken((string)jd["access_token"]);
			Core.joy1.SetOpenID((string)jd["openid"]);

			// Stored under the same three keys that WXRefreshToken writes.
			PlayerPrefs.SetString("RefreshToken",(string)jd["refresh_token"]);
			PlayerPrefs.SetString("AccessToken",(string)jd["access_token"]);
			PlayerPrefs.SetString("OpenID",(string)jd["openid"]);
			StartCoroutine(WXCheckToken());
		}
		else
		{
		    Core.windows["login"].SendMessage("TXT", "微信登陆Apply:" + www.error);
		}

	}

	private IEnumerator WXCheckToken()
	{
		string url = Core.joy1.GetCheckTokenURL();

		WWW www = new WWW(url);

		yield return www;
		if (string.IsNullOrEmpty(www.error))
		{
			
			JsonData jd=JsonMapper.ToObject(www.text);
			int errorMsg = (int)jd["errcode"];
            Core.windows["login"].SendMessage("TXT", "微信登陆Check:" + errorMsg);
            // A zero errcode means the token is accepted and the profile is fetched; any other
            // value moves to the refresh step.
            if (errorMsg == 0)
			    StartCoroutine(WXGetUserInfo());
		    else
		    {
		        StartCoroutine(WXRefreshToken());
                Core.windows["login"].SendMessage("TXT", "微信登陆Check:更新");
            }
		}
		else
		{
		    Core.windows["login"].SendMessage("TXT", "微信登陆Check:" + www.error);
		}
	}

	private IEnumerator WXRefreshToken()
	{
		string url = Core.joy1.GetRefreshTokenURL();

		WWW www = new WWW(url);

		yield return www;
		if (string.IsNullOrEmpty(www.error))
		{

			JsonData jd=JsonMapper.ToObject(www.text);
			int errorcode=0;
			// If reading errcode fails for any reason, the reply is treated as success and the
			// token fields are read.
			try{
				errorcode =(int) jd["errcode"];//有时刷新Token时会间歇性返回错误码

			}catch{
				errorcode=0;
			}
			if(errorcode==0){
				Core.joy1.SetRefreshToken((string)jd["refresh_token"]);
				Core.joy1.SetAccessToken((string)jd["access_token"]);
				Core.joy1.SetOpenID((string)jd["openid"]);
				PlayerPrefs.SetString("RefreshToken",(string)jd["refresh_token"]);
				PlayerPrefs.SetString("AccessToken",(string)jd["access_token"]);
				PlayerPrefs.SetString("OpenID",(string)jd["openid"]);

				StartCoroutine(WXGetUserInfo());
			}
            else
            {
                Core.windows["login"].SendMessage("TXT", "微信登陆Refresh:" + errorcode);
                // A failed refresh falls back to a fresh login through the platform's native
                // bridge; other platforms only see the message.
                if (Application.platform == RuntimePlatform.Android)
                {
                    GetComponent<Android>().WeChatLogin();
                }
                if (Application.platform == RuntimePlatform.IPhonePlayer)
                {
                    iOS.WXLogin();
                }
            }
		}
		else
		{
		    Core.windows["login"].SendMessage("TXT", "微信登陆Refresh:" + www.error);
		}
	}

	private IEnumerator WXGetUserInfo()
	{
		string url = Core.joy1.GetUserInfoURL();

		WWW www = new WWW(url);

		yield return www;
		if (string.IsNullOrEmpty(www.error))
		{

			JsonData jd = JsonMapper.ToObject(www.text);
			
			string headurl=Core.convertheadurl( (string) jd["headimgurl"]);
			string  unionid = (string)jd["unionid"];
			int  sex=(int)jd["sex"];
			// A sex value of 0 is stored as 1, and apostrophes are removed from the nickname
			// before it reaches SetUser.
			if(sex==0)sex=1;
			string  nickname = (string)jd["nickname"];
			nickname = nickname.Replace("'",string.Empty);
			Core.joy1.SetUser(unionid,nickname,sex,headurl);
			Core.core.Connect();
            Core.windows["login"].SendMessage("TXT", "微信登陆成功,开始连接服务器");
		}
		else
		{
		    Core.windows["login"].SendMessage("TXT", "微信登陆Info:" + www.error);
		}
	}

    public void ResetX()
    {
    }
}
