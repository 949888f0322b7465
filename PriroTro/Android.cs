/*
 * Bridges Unity to the Android activity. Start fetches the current activity through UnityPlayer,
 * but only on Android. Most public methods pass their arguments by name to a Java method of the
 * same name on that activity. DownloadUpdate instead pushes a progress value into the login
 * window, and UpdateApp reuses DownloadApk.
 */
using UnityEngine;

	public class Android : MonoBehaviour
	{
	    #region 属性

	    /// <summary>
	    /// Held only to read the static currentActivity. Activity stays null on other platforms, so
	    /// the forwarding methods need Android and a finished Start.
	    /// </summary>
	    private AndroidJavaClass player;
		//调用安卓的Java方法
		private AndroidJavaObject activity;
	    #endregion

	    #region Unity 事件

	    void Start()
	    {
	    if (Application.platform == RuntimePlatform.Android)
	        {
	            //获取全局player
	            player = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
	            //获取当前activity
	            activity = player.GetStatic<AndroidJavaObject>("currentActivity");

	        }
	    }
	    #endregion
		//判断客户端是否安装
		public void IsApkExist(string bundleName)
		{
			activity.Call("IsApkExist",bundleName);
		}

	    public void RunApk(string bundleName)
	    {
			activity.Call("RunApk", bundleName);
	    }

	    public void DownloadApk(string url)
	    {
			activity.Call("DownloadApk", url);
	    }

		public void DownloadUpdate(string num){
			// The login window entry is tested as a Unity object, so a null or destroyed window
			// skips the update. num must parse as a float or float.Parse throws; for example,
			// "42.5" gives 42.5.
			if (Core.windows ["login"]) {
				Core.windows ["login"].GetComponent<Login> ().Updating (float.Parse(num));
			}
		}		
        //关闭更新下载操作
		public void CloseDownload()
		{
			
		}
	    /// <summary>
	    /// 执行客户端的更新
		/// 包括安装最新的客户端
		/// 并且也可以执行客户端的安装
	    /// </summary>
		/// <param name="url">Apk latest version URL.</param>
	    public void UpdateApp(string url)
	    {
			DownloadApk (url);
	    }    


	    /// <summary>
	    /// 分享链接
	    /// </summary>
	    /// <param name="url"></param>
	    public void ShareLink(string url, string title, string info)
	    {
	        activity.Call("ShareLink", url,title,info);
	    }

	    /// <summary>
	    /// 分享截屏
	    /// </summary>
	    public void ShareScreenShot()
	    {
			activity.Call("ShareScreenShot",Application.persistentDataPath);
	    }

	    /// <summary>
	    /// 微信登录
	    /// </summary>
	    public void WeChatLogin()
	    {
			
			if(activity!=null)
				Debug.Log("activity inited");
			activity.Call ("WeChatLogin", string.Empty);
	    }

        /// <summary>
		/// 支付 .
        /// </summary>
		/// <param name="AccountAndGoodInfo">Account and good info.</param>
		/// <param name="price">Price.</param>
		/// <param name="ip">Ip.</param>
		/// <param name="title">Title.</param>
		public void Pay(string AccountAndGoodInfo, string price, string ip,string title)
		{
			// All four values go across as strings, so the caller formats price.
			activity.Call("Pay",AccountAndGoodInfo,price,ip,title);
		}

	    public void ShareShow(string url, string title, string info,string icon)
	    {
	        activity.Call("ShareShow", url, title, info, icon);
	    }

		 
	}
