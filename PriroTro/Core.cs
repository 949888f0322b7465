/*
 * Starts the client: sets the frame rate and screen scaling, loads volumes, registers window slots
 * and sprites, then fetches server information from rotating info hosts before login. joy1 is
 * polled in FixedUpdate, and its replies arrive as named methods on this object or on CallBack.
 * Two joy1 flags mark the connection phase, GetInfo while fetching info and Connetothsvr while
 * switching servers; CallBack.OnSelfDisconnect reads them to decide what a disconnect means. It
 * also routes payment, sharing and WX login to Android or iOS code.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using PriroTro;
using MyClasses;
using LitJson;

public class Core : MonoBehaviour 
{
	/// <summary>
	/// Assigned in Awake.
	/// </summary>
	public static Core core;
	public static Joy1Client joy1 = new Joy1Client();
	/// <summary>
	/// Keys come from Prefabs with null values. Indexing a name that is not in Prefabs throws
	/// KeyNotFoundException, so every window name used must be listed there. Entries are tested
	/// with Unity's bool conversion, so a destroyed window reads false.
	/// </summary>
	public static Dictionary<string,GameObject> windows = new Dictionary<string,GameObject>();
	/// <summary>
	/// Keyed by sprite name; two sprites with the same name under Resources/Sprites would make Add
	/// throw.
	/// </summary>
	public static Dictionary<string,Sprite> Sprites = new Dictionary<string,Sprite>();

	/// <summary>
	/// A nonzero value allows the rejoin on pause; CallBack.FPFBreakDesk sets it back to 0.
	/// </summary>
	public static int FPFDesk = 0;

	public bool debug;
	public float version;
	public string SvrIP=string.Empty;
	public string Invite=string.Empty;
	public string VoiceUpload=string.Empty;
	public string VoiceDownload=string.Empty;
	public string[] Prefabs;
	public Sprite[] PHZBigCards;
	public Sprite[] PHZSmallCards;
	public float scaleFactor;
	/// <summary>
	/// True after the info reply carried a maintenance notice; when the app resumes on the login
	/// screen, it triggers a new info fetch.
	/// </summary>
	private bool weihu = false;

	/// <summary>
	/// Suffix of the next info host to try; it cycles from 1 to 4.
	/// </summary>
	private int init = 1;
	/// <summary>
	/// Parallel arrays: ips[i] serves desks starts[i] to ends[i] and has onlines[i] players.
	/// </summary>
	[HideInInspector]
	public string[] ips;
	[HideInInspector]
	public string[] onlines;
	[HideInInspector]
	public string[] starts;
	[HideInInspector]
	public string[] ends;

	private string nextip = string.Empty;
	/// <summary>
	/// Desk id saved when the app pauses at a table; 0 means there is nothing to rejoin.
	/// </summary>
	private int ReEnterFPF = 0;
	public int nextroomname;

	void Awake() 
	{
		if (Application.isMobilePlatform)
		{
			Input.multiTouchEnabled = false;
		}
		Application.targetFrameRate = 30;
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		SetScaleFactor();
		core = this;
		SetUp();
		joy1.SetEventListenner(gameObject);
	}

	void Start() 
	{
		Creat.Main("login");
		Init();
	}

	/// <summary>
	/// Fits a 960x540 layout. At 1920x1080 the ratio equals 16/9, not more, giving 960/1920=0.5. At
	/// 2340x1080 the ratio is about 2.17, giving 540/1080=0.5.
	/// </summary>
	void SetScaleFactor()
	{
		float ratio = (float)Screen.width/(float)Screen.height;
		if (ratio>16f/9f)
		{
			scaleFactor = 540f/Screen.height;
		}
		else
		{
			scaleFactor = 960f/Screen.width;
		}
	}

	/// <summary>
	/// GetInfo marks the info phase for OnSelfDisconnect. Host and port are both built from init,
	/// so the calls use 1, 2, 3, 4 and then 1 again.
	/// </summary>
	public void Init()
	{
		joy1.GetInfo = true;
		joy1.ConnectInitServer("info"+init+".game.example:504"+init,"JoyInfo");
		init += 1;
		if (init > 4)
		{
			init = 1;
		}
	}

	/// <summary>
	/// The first run saves the current volumes as "front" and "back"; later runs apply the saved
	/// values. Static dictionaries outlive a scene reload, so they are cleared before being filled.
	/// </summary>
	void SetUp()
	{
		if (PlayerPrefs.HasKey("front"))
		{
			GetComponent<AudioSource>().volume = PlayerPrefs.GetFloat("front");
			Camera.main.GetComponent<AudioSource>().volume = PlayerPrefs.GetFloat("back");
		}
		else
		{
			PlayerPrefs.SetFloat("front",GetComponent<AudioSource>().volume);
			PlayerPrefs.SetFloat("back",Camera.main.GetComponent<AudioSource>().volume);
		}
		#region Windows
		windows.Clear();
		Sprites.Clear();
		for (int i=0;i<Prefabs.Length;i++)
		{
			windows.Add(Prefabs[i],null);
		}
		Sprite[] sprites = Resources.LoadAll<Sprite>("Sprites");
		for (int i=0;i<sprites.Length;i++)
		{
			Sprites.Add(sprites[i].name,sprites[i]);
		}
		#endregion
	}

	public void Connect()
	{
		joy1.ConnectServer(SvrIP,"Joy1ServerGame");
	}

	/// <summary>
	/// All eight keys are required; if any is missing the client disconnects and retries after one
	/// second. A version mismatch starts the platform update. Otherwise a server is chosen and
	/// login proceeds, unless a maintenance notice is shown.
	/// </summary>
	void OnInfoBack(Dictionary<byte,object> paras)
	{
		if (paras.ContainsKey((byte)99) && paras.ContainsKey((byte)105) && paras.ContainsKey((byte)111)
			&& paras.ContainsKey((byte)116) && paras.ContainsKey((byte)101) && paras.ContainsKey((byte)118)
			&& paras.ContainsKey((byte)97) && paras.ContainsKey((byte)112))
		{
			string info = (string)paras[(byte)99];
			float ver = (float)paras[(byte)118];
			string url1 = (string)paras[(byte)97];
			string url2 = (string)paras[(byte)112];
			ips = (string[])paras[(byte)105];
			onlines=(string[])paras[(byte)111];
			starts = (string[])paras[(byte)116];
			ends = (string[])paras[(byte)101];
			int total = 0;
			for (int i=0;i<ips.Length;i++)
			{
				Debug.Log(onlines[i]+" - "+starts[i]+" ~ "+ends[i]);
				total+=int.Parse(onlines[i]);
			}
			Debug.Log(total);
			if (ver != version)
			{
				joy1.Connetothsvr = false;
				joy1.GetInfo=false;
				windows["login"].SendMessage("StartUpdate");
				if (Application.platform == RuntimePlatform.Android)
				{
					windows["login"].SendMessage("UpdateAndroid",url1);
				}
				if (Application.platform == RuntimePlatform.IPhonePlayer)
				{
					windows["login"].SendMessage("UpdateIOS",url2);
				}
			}
			else
			{
				// Chosen only once and kept on later fetches: the first server with fewer than 300
				// players, otherwise a random one. Example: onlines {"320","150"} selects ips[1].
				if (SvrIP == string.Empty)
				{
					for (int i=0;i<ips.Length;i++)
					{
						if (int.Parse(onlines[i])<300)
						{
							SvrIP = ips[i];
							break;
						}
					}
					if (SvrIP == string.Empty)
					{
						SvrIP = ips[UnityEngine.Random.Range(0,ips.Length)];
					}
				}
				// An empty notice means no maintenance. The flags are cleared before auto-login,
				// so the disconnect below is not treated as a failed info fetch.
				if (info == string.Empty || debug)
				{
					if (PlayerPrefs.HasKey("AccessToken"))
					{
						joy1.Connetothsvr = false;
						joy1.GetInfo=false;
						windows["login"].SendMessage("TXT","正在登陆..");
						WXLogin();
					}
					else
					{
						windows["login"].SendMessage("EnableWXLogin");
					}
					weihu=false;
				}
				else
				{
					windows["login"].SendMessage("Notice",info);
					windows["login"].SendMessage("Mantain");
					weihu=true;
				}
			}
			// The info connection is closed whatever the outcome.
			joy1.DisconnectServer();
		}
		else
		{
			joy1.DisconnectServer();
			StartCoroutine(waitreinit());
		}
	}

	IEnumerator waitreinit()
	{
		yield return new WaitForSeconds(1.0f);
		Init();
	}

	void OnErrorGetInfo()
	{
		Init();
	}

	/// <summary>
	/// No text is shown during the info phase, only for the game server connection.
	/// </summary>
	void OnConnectionSuccess() {
		if (!joy1.GetInfo && windows["login"])
		{
			windows["login"].SendMessage("TXT","连接成功");
		}
	}

	/// <summary>
	/// Sends the named message to this object after t seconds.
	/// </summary>
	IEnumerator Wait(float t,string function)
	{
		yield return new WaitForSeconds(t);
		gameObject.SendMessage(function);
	}

	void Update()
	{
		// D key: request a scene reload through CallBack.OnSelfDisconnect. B key: re-enter the
		// desk saved under "room".
		if (Input.GetKeyDown(KeyCode.D))
		{
			CallBack.ReLoadOnDisconnect = true;
			joy1.DisconnectServer();
		}

		if (Input.GetKeyDown(KeyCode.B))
		{
			joy1.EnterDesk(phzgame.FPF1,PlayerPrefs.GetInt("room"),CallBack.instance.gameObject,"EnterFPFDesk");
		}
	}

	public void DisConnect()
	{
		joy1.DisconnectServer();
	}

	/// <summary>
	/// Network events are processed at the fixed timestep, so callbacks run from here.
	/// </summary>
	void FixedUpdate()
	{
		joy1.ListenServer();
	}

	/// <summary>
	/// Does nothing on platforms other than Android and iOS.
	/// </summary>
	public void Pay(string AccountAndGoodInfo,string price,string ip,string title)
	{
		if (Application.platform == RuntimePlatform.Android)
		{
			GetComponent<Android>().Pay(AccountAndGoodInfo,price,ip,title);
		}
		if (Application.platform == RuntimePlatform.IPhonePlayer)
		{
			iOS.Pay(AccountAndGoodInfo,price,ip,title);
		}
	}
	
	/// <summary>
	/// 打开浏览器请求指定路径。
	/// </summary>
	/// <param name="url">打开指定路径，会以浏览器打开.</param>
	public void OpenSafari(string url)
	{
		iOS.OpenSafari(url);
	}

	/// <summary>
	/// 分享一个链接 到朋友圈
	/// </summary>
	public void ShareLink(string url,string title,string info)
	{
		if (Application.platform == RuntimePlatform.IPhonePlayer)
		{
			iOS.ShareLink(url,title,info);
		}
		if (Application.platform == RuntimePlatform.Android)
		{
			GetComponent<Android>().ShareLink(url,title,info);
		}
	}
	/// <summary>
	/// 分享一个截图
	/// </summary>
	public void ShareScreenShot()
	{
		GameObject.FindGameObjectWithTag("Canvas").GetComponent<TakeScreenShot>().Take(gameObject,"ScreenShotReady");
	}

	/// <summary>
	/// 截图完成后分享
	/// </summary>
	void ScreenShotReady()
	{
		if (Application.platform == RuntimePlatform.IPhonePlayer)
		{
			iOS.ShareScreenShot();
		}
		if (Application.platform == RuntimePlatform.Android)
		{
			GetComponent<Android>().ShareScreenShot();
		}
	}

	/// <summary>
	/// 分享邀请
	/// </summary>
	public void ShareShow(string icon,string title,string describe)
	{
		if (Application.platform == RuntimePlatform.IPhonePlayer)
		{
			iOS.ShareShow(Invite,title,describe,icon);
		}
		if (Application.platform == RuntimePlatform.Android)
		{
			GetComponent<Android>().ShareShow(Invite,title,describe,icon);
		}
	}

	/// <summary>
	/// 微信登陆
	/// </summary>
	public void WXLogin()
	{
		// A saved refresh token restores all three stored credentials and has the Back component
		// check them; otherwise native WX login starts.
		if (PlayerPrefs.HasKey("RefreshToken"))
		{
			windows["login"].SendMessage("TXT","开始微信登陆");
			joy1.SetRefreshToken(PlayerPrefs.GetString("RefreshToken"));
			joy1.SetAccessToken(PlayerPrefs.GetString("AccessToken"));
			joy1.SetOpenID(PlayerPrefs.GetString("OpenID"));
			GetComponent<Back>().StartCoroutine("WXCheckToken");
		}
		else
		{
			windows["login"].SendMessage("TXT","开始微信登陆..");
			if (Application.platform == RuntimePlatform.Android)
			{
				GetComponent<Android>().WeChatLogin ();
			}
			if (Application.platform == RuntimePlatform.IPhonePlayer)
			{
				iOS.WXLogin();
			}
		}
	}

	void OnApplicationQuit()
	{
		// All flags are cleared first, so OnSelfDisconnect neither retries, hops nor reloads
		// during quit.
		joy1.Connetothsvr = false;
		joy1.GetInfo = false;
		CallBack.ReLoadOnDisconnect = false;
		joy1.DisconnectServer();
	}

	/// <summary>
	/// Returns the string "null", not a null reference, for inputs shorter than 10 characters or
	/// not ending in '0'. Example: "abcdefghij0" becomes "abcdefghij96".
	/// </summary>
	public static string convertheadurl(string url)
	{
		string t = url;
		if (t.Length<10)
		{
			return "null";
		}

		if (t[t.Length-1]=='0')
		{
			t = t.Remove(t.Length-1,1);
			t += "96";
		}
		else
		{
			t = "null";
		}
		return t;
	}

	/// <summary>
	/// Key 69 marks an error; its text is shown as a hint before returning true.
	/// </summary>
	public static bool HasError(Dictionary<byte,object> paras)
	{
		if (paras.ContainsKey((byte)69))
		{
			Creat.Hint((string)paras[(byte)69]);
			return true;
		}
		return false;
	}

	/// <summary>
	/// Loads the clip from Resources on every call.
	/// </summary>
	public static void PlayOneShot(string resourse)
	{
		core.GetComponent<AudioSource>().PlayOneShot(Resources.Load<AudioClip>(resourse));
	}

	/// <summary>
	/// On pause at an FPF table outside video, the client saves its cards, remembers the desk,
	/// tells the server it is busy and closes the table. On resume it rejoins that desk, reapplies
	/// volumes and, after maintenance, refetches info: setting init to 0 makes this fetch use
	/// suffix 0 before the rotation resumes at 1.
	/// </summary>
	void OnApplicationPause(bool pause) 
	{
		if (pause) 
		{
			Application.targetFrameRate = 1;
			if (Core.windows["FPF"] && !FPFVideo.VideoOn && Core.FPFDesk!=0)
			{
				PHZcaseX.RecordCards();
				ReEnterFPF =FPFPlayers.desk.id;
				bool r = joy1.ChangeStateBusy(phzgame.FPF1,gameObject,"ChangeStateBusy");
				Debug.Log(r);
				Destroy(windows["FPF"]);
			}
		} 
		else 
		{
			Application.targetFrameRate = 30;
			if (ReEnterFPF != 0)
			{
				Creat.Hint("回到房间..");
				joy1.EnterDesk(phzgame.FPF1,ReEnterFPF,CallBack.instance.gameObject,"EnterFPFDesk");
				ReEnterFPF = 0;
			}
			GetComponent<AudioSource>().volume = PlayerPrefs.GetFloat("front");
			Camera.main.GetComponent<AudioSource>().volume = PlayerPrefs.GetFloat("back");
			if (Core.windows["login"] && weihu)
			{
				init = 0;
				Init();
			}
		}
	}

	/// <summary>
	/// HasError already shows the hint; the text is also logged.
	/// </summary>
	void ChangeStateBusy(Dictionary<byte,object> paras)
	{
		if (Core.HasError(paras))
		{
			Debug.Log((string)paras[(byte)69]);
		}
	}

	/// <summary>
	/// The message is escaped with Uri.EscapeDataString and sent as a query parameter to the log
	/// endpoint; the response is not read.
	/// </summary>
	public void Log(string msg)
	{
		StartCoroutine(log(msg));
	}

	IEnumerator log(string msg)
	{
		WWW www = new WWW("http://download.game.example/log.php?log=-----------Client-"+System.Uri.EscapeDataString(msg));
		yield return www;
	}


	/// <summary>
	/// Stores the target and sets the hop flag before disconnecting. CallBack.OnSelfDisconnect sees
	/// the flag and calls OnCTOSDisconnect, and the next login enters nextroomname.
	/// </summary>
	public void ConnectToOthSvr(string ip,int roomname)
	{
		nextip = ip;
		nextroomname = roomname;
		joy1.Connetothsvr = true;
		joy1.DisconnectServer();
	}

	public void OnCTOSDisconnect()
	{
		// The new server replaces SvrIP for the rest of the session.
		SvrIP = nextip;
		nextip = string.Empty;
		joy1.ConnectServer(SvrIP,"Joy1ServerGame");
	}
}
