/*
 * Wraps a Photon UDP peer as the game's network client: request methods build a parameter
 * dictionary, register the calling GameObject and send a custom operation, while Photon callbacks
 * route replies and server events back through Unity SendMessage. Each request goes through Dic,
 * which stores the caller under a fresh stamp; Deresponse later finds it by the stamp in the
 * response and calls the named method once. Server events, hints and status changes go instead to
 * the single listener given to SetEventListenner, which must be set before connecting. It also
 * builds WeChat OAuth URLs from stored tokens.
 */
using UnityEngine;
using ExitGames.Client.Photon;
using MyClasses;
using System.Collections.Generic;
using static Code;
using System.IO;
using ProtoBuf;
using System;
namespace PriroTro
{
    /// <summary>
    /// Implements IPhotonPeerListener so the peer it owns calls back into this object.
    /// </summary>
    public class Joy1Client : IPhotonPeerListener
    {
		/// <summary>
		/// Inserted into the token exchange and refresh URLs below.
		/// </summary>
		protected const string appId = "YOUR_WECHAT_APP_ID";
		protected const string appSecret = "YOUR_WECHAT_APP_SECRET";
		/// <summary>
		/// Decides what happens once connected: true requests init info instead of logging in, and
		/// error statuses are reported as OnErrorGetInfo rather than OnErrorDisconnect.
		/// </summary>
		public bool GetInfo = false;
		public bool Connetothsvr;
        private PhotonPeer peer;
        /// <summary>
        /// Last stamp handed out by Dic; it is pre-incremented, so the first request gets 1.
        /// </summary>
        int key = 0;

        /// <summary>
        /// Receives connection, event, hint and info messages; every path that uses it calls
        /// SendMessage on it directly, so it must not be null by then.
        /// </summary>
        private GameObject EventListenner;

        public User user = new User();
        private string accessToken;
        private string refreshToken;
        private string openid;



        /// <summary>
        /// Maps request stamps to the objects awaiting a reply; an entry is removed when its
        /// response is handled, and all are cleared on a new connection.
        /// </summary>
        Dictionary<int, GameObject> gameObjects = new Dictionary<int, GameObject>();

        public Joy1Client()
        {
            // The peer raises its callbacks into this object, but only while ListenServer is being
            // called.
            peer = new PhotonPeer(this, ConnectionProtocol.Udp);
        }

        void IPhotonPeerListener.DebugReturn(DebugLevel level, string message)
        {
            
            Debug.Log(message);
        }

        void IPhotonPeerListener.OnEvent(EventData eventData)
        {
            // The evCode cast only labels the log line; dispatch uses the raw byte.
            Debug.Log("Event: " + (evCode)eventData.Code);
            Deevent(eventData.Code, eventData.Parameters);
        }
        MyProtoSeril myseril = new MyProtoSeril();
        public object Serialize<T>(T instance) 
        {
           return _Serialize<T>(instance);   
        }

        private object _Serialize<T>(T instance)
        {
            byte[] buffer = null;
            using (var output = new MemoryStream())
            {
                myseril.Serialize(output, instance);
                // GetBuffer returns the stream's whole internal array, which is usually longer
                // than what was written, so only the first Position bytes are copied; e.g. 37
                // bytes written into a 256-byte buffer yield a 37-byte result.
                buffer = new byte[output.Position];
                byte[] b = output.GetBuffer();
                System.Array.Copy(b, buffer, buffer.Length);
            }
            return buffer;
        }
        public T DeSerialize<T>(object bytes)
        {
            return _DeSerialize<T>(bytes);
        }

        private T _DeSerialize<T>(object bytes)
        {
            // The argument must be a byte[]; the cast throws otherwise.
            using (MemoryStream m = new MemoryStream((byte[])bytes))
            {
                return (T)myseril.Deserialize(m, null, typeof(T));
            }
        }
        /// <summary>
        /// Starts every stamped request: the stamp and callback name let Deresponse deliver the
        /// reply to func on go. Since key only grows, each pending request gets its own stamp, and
        /// the object is registered before anything is sent.
        /// </summary>
        private Dictionary<byte, object> Dic(GameObject go, string func)
        {
            Dictionary<byte, object> paras = new Dictionary<byte, object>();
            int callback = ++key;
            gameObjects.Add(callback, go);
            paras.Add((byte)ParameterCode.Stamp, callback);
            paras.Add((byte)ParameterCode.CallBack, func);
            return paras;
        }


        public void ConnectServer(string ip, string game)
        {
            _ConnectServer(ip, game);
        }
        /// <summary>
        /// Does exactly what ConnectServer does; what follows the connection is chosen by GetInfo
        /// in OnStatusChanged.
        /// </summary>
        public void ConnectInitServer(string ip,string game){
            _ConnectInitServer(ip,game);
        }
        private void _ConnectInitServer(string ip,string game)
        {
            peer.Connect(ip,game);
        }
        private void _ConnectServer(string ip, string game)
        {
            peer.Connect(ip, game);
        }
        public void DisconnectServer()
        {
            _DisconnectServer();
        }
        private void _DisconnectServer()
        {
            peer.Disconnect();
        }
        /// <summary>
        /// Sent automatically on connect when GetInfo is false, so SetUser must have filled user
        /// beforehand; the reply is delivered to OnUserLogin on the main listener.
        /// </summary>
        private void UserLogin()
        {
            var paras=Dic(EventListenner,"OnUserLogin");
            paras.Add(117, user.unionid);
            paras.Add(110, user.nickname);
            paras.Add(115, user.sex);
            paras.Add(104, user.headimgurl);
            peer.OpCustom((byte)OpCode.UserLogin, paras, true);
        }

        /// <summary>
        /// Must be called regularly, typically every frame: Photon only sends queued operations and
        /// raises OnEvent, OnOperationResponse and OnStatusChanged inside Service, on the calling
        /// thread.
        /// </summary>
        public void ListenServer()
        {
            _ListenServer();
        }
        private void _ListenServer()
        {
            peer.Service();
        }

        public void SetEventListenner(GameObject listen)
        {
            _SetEventListenner(listen);
        }
        private void _SetEventListenner(GameObject listen)
        {
            EventListenner = listen;
        }

        public void GetInitInfo()
        {
            _GetInitInfo();
        }
        private void _GetInitInfo()
        {
            // No stamp is added here; the reply is routed by its op code to OnInfoBack in
            // Deresponse.
            peer.OpCustom((byte)OpCode.GETINFO, new Dictionary<byte, object>(), true);
        }

        public void SetUser(string unionid, string nickname, int sex, string headimgurl)
        {
            _SetUser(unionid, nickname, sex, headimgurl);
        }
        /// <summary>
        /// Only stores the profile; it is sent by UserLogin on the next connect.
        /// </summary>
        private void _SetUser(string unionid, string nickname, int sex, string headimgurl)
        {
            user.unionid = unionid;
            user.nickname = nickname;
            user.sex = sex;
            user.headimgurl = headimgurl;
        }

        public void EnterShop(GameObject go, string func)
        {
            _EnterShop(go, func);
        }
        private void _EnterShop(GameObject go, string func)
        {
            var paras = Dic(go, func);
            // Key 105 carries user.id in this and every later request.
            paras.Add(105, user.id);

            peer.OpCustom((byte)OpCode.EnterQianFenfa, paras, true);
        }

        public void Benefit(GameObject go, string func)
        {
            _Benefit(go, func);
        }
        private void _Benefit(GameObject go, string func)
        {
            var paras = Dic(go, func);
            paras.Add(105, user.id);

            peer.OpCustom((byte)OpCode.Benefit, paras, true);
        }


        //反馈
        public void Feedback(string content,string sender,GameObject go, string func)
        {
            _Feedback(content,sender,go, func);
        }
        private void _Feedback(string content,string sender, GameObject go, string func)
        {
            var paras = Dic(go, func);
            paras.Add(105, user.id);
            // Content, user id and sender are joined into one string under key 99, e.g. "hi  id: 7
            // sender: me".
            paras.Add(99, content+"  id: "+user.id+"  sender: "+sender);
            peer.OpCustom((byte)OpCode.Feedback, paras, true);
        }

        //创建房间
        public void CreatDesk(int game, int round, int xi, GameObject go, string func)
        {
            _CreatDesk(game,round,xi,go,func);
        }
        private void _CreatDesk(int game,int round,int xi,GameObject go,string func)
        {
            var paras=Dic(go,func);
            paras.Add(114, round);
            paras.Add(105, user.id);
            paras.Add(116,xi);
            // The game code travels alongside round and xi, so one operation serves every game.
            paras.Add((byte)ParameterCode.GameCode, game);
            peer.OpCustom((byte)OpCode.CreateDesk, paras, true);
        }

        //进入房间
        public void EnterDesk(int game, int desk, GameObject go, string func)
        {
            _EnterDesk(game, desk, go, func);
        }
        private void _EnterDesk(int game,int desk,GameObject go,string func)
        {
            var paras = Dic(go, func);
            paras.Add(105, user.id);
            paras.Add((byte)ParameterCode.GameCode, game);
            paras.Add(100, desk);
            peer.OpCustom((byte)OpCode.EnterDesk, paras, true);
        }

        //离开房间
        public void LeaveDesk(GameObject go, string Func)
        {
            _LeaveDesk(go, Func);
        }
        private void _LeaveDesk(GameObject go, string Func)
        {
            var paras = Dic(go, Func);
            paras.Add(105, user.id);
            peer.OpCustom((byte)OpCode.LeaveDesk, paras, true);
        }


        //潜分发出牌
        public void OutFPFCard(int card, GameObject go,string Func)
        {
            _OutFPFCard(card, go, Func);
            
        }
        private void _OutFPFCard(int card,GameObject go,string Func)
        {
            var paras = Dic(go, Func);
            paras.Add(105, user.id);
            // Key 99 holds the card as an int here, while Feedback puts a string under it; keys
            // are read per operation.
            paras.Add(99, card);
            peer.OpCustom((byte)OpCode.OutFPFCard, paras, true);
        }
        //碰牌
        public void FPFPeng(GameObject go, string Func)
        {
            _FPFPeng( go,  Func);
        }
        private void _FPFPeng(GameObject go, string Func)
        {
            var paras = Dic(go, Func);
            paras.Add(105, user.id);
            peer.OpCustom((byte)OpCode.PengFPF, paras, true);
        }

        //吃牌
        public void FPFChi(FPFChiWords chi, GameObject go, string Func)
        {
            _FPFChi(chi, go, Func);
        }
        private void _FPFChi(FPFChiWords chi,GameObject go, string Func)
        {
            var paras=Dic(go,Func);
            paras.Add(105, user.id);
            // The chi choice is sent as serialized bytes from Serialize, not as a Photon-native
            // type.
            paras.Add(119, Serialize(chi));
            peer.OpCustom((byte)OpCode.ChiFPF, paras, true);
        }

        //潜分发取消
        public void FPFCancle(GameObject go, string Func)
        {
            _FPFCancle( go,  Func);
        }
        private void _FPFCancle(GameObject go, string Func)
        {
            var paras = Dic(go, Func);
            paras.Add(105, user.id);
            peer.OpCustom((byte)OpCode.CancelFPF, paras, true);
        }

        //胡牌
        public void FPFHu(GameObject go, string Func)
        {
            _FPFHu(go,Func);
        }
        private void _FPFHu(GameObject go,string Func)
        {
            var paras=Dic(go,Func);
            paras.Add(105, user.id);
            peer.OpCustom((byte)OpCode.HuFPF, paras, true);
        }

        //聊天
        public void SendInteraction(int type, object value, GameObject go, string func)
        {
            _SendInteraction(type,value, go, func);
        }
        private void _SendInteraction(int type, object value, GameObject go, string func)
        {
            var paras = Dic(go, func);
            paras.Add(105, user.id);
            // type itself becomes the parameter key, truncated to a byte: 12 from Record stays 12,
            // while 300 would become 44. If it equals 105 or the stamp or callback key,
            // Dictionary.Add throws before anything is sent.
            paras.Add((byte)type, value);
            peer.OpCustom((byte)OpCode.Interaction, paras, true);
        }


        //送礼物
        public void SendGift(int fseat, int tseat, int num, GameObject go, string func)
        {
            // Builds its request inline; keys 110 and 116 hold num and tseat here, unlike their
            // use in login and desk creation.
            var paras = Dic(go, func);
            paras.Add(105, user.id);
            paras.Add(102, fseat);
            paras.Add(116, tseat);
            paras.Add(110, num);
            peer.OpCustom((byte)OpCode.SendGift, paras, true);
        }

        //解散

        public void ApplyBreakDesk(GameObject go, string func)
        {
            _ApplyBreakDesk(go, func);
        }
        private void _ApplyBreakDesk(GameObject go, string func)
        {
            var paras = Dic(go, func);
            paras.Add(105, user.id);
            peer.OpCustom((byte)OpCode.ApplyDismissDesk, paras, true);
        }

        //同意解散
        public void AgreeBreakDesk(bool agree, GameObject go, string func)
        {
            _AgreeBreakDesk(agree, go, func);
        }
        private void _AgreeBreakDesk(bool agree, GameObject go, string func)
        {
            var paras = Dic(go, func);
            paras.Add(105, user.id);
            paras.Add(115, agree);
            peer.OpCustom((byte)OpCode.AgreeDismissDesk, paras, true);
        }


        //获取战绩
        public void GetRecords(GameObject go, string func)
        {
            _GetRecords(-1,go, func);
        }


        public void GetRecordDetail(long span, GameObject go, string func)
        {
            _GetRecords(span, go,func);
        }
        private void _GetRecords(long span,GameObject go,string func)
        {
            var paras = Dic(go, func);
            paras.Add(105, user.id);
            // A span of -1, which GetRecords passes, selects the record list; any other value asks
            // for that span's details under key 115.
            if (span != -1)
            {
                paras.Add(115, span);
                peer.OpCustom((byte)OpCode.GetRecordDetails, paras, true);
            }
            else
            {
                peer.OpCustom((byte)OpCode.GetRecords, paras, true);
            }
        }


        public void RefreshCard(GameObject go, string func)
        {
            _RefreshCard( go,  func);
        }
        private void _RefreshCard(GameObject go, string func)
        {
            var paras = Dic(go, func);
            paras.Add(105, user.id);
            peer.OpCustom((byte)OpCode.RefreshFPFCard, paras, true);
        }


        public bool ChangeStateBusy(int game,GameObject go,string func)
        {
            return _ChangeStateBusy(game,go,func);
        }
        private bool _ChangeStateBusy(int game,GameObject go,string func)
        {
            var paras = Dic(go, func);
            paras.Add(105, user.id);
            paras.Add(115, 1);
            paras.Add((byte)ParameterCode.GameCode, game);
            peer.OpCustom((byte)OpCode.ChangeState, paras, true);
            Debug.LogError("_ChangeStateBusy");
            // Returns true whatever OpCustom reports, so the result says nothing about the send or
            // the server's answer.
            return true;
        }

		public void SameIp(bool select,GameObject go,string func)
		{
			_SameIp (select,go, func);
		}
		private void _SameIp(bool select,GameObject go,string func)
		{
			var paras = Dic (go, func);
			paras.Add (105, user.id);
			paras.Add (115, select);
			peer.OpCustom ((byte)OpCode.SameIpFPF,paras,true);
		}
        public void Video(int round,long span, GameObject go, string func)
        {
            _Video(round,span, go,func);
        }

        private void _Video(int round,long span,GameObject go,string func)
        {
            var paras=Dic(go,func);
            paras.Add(105,user.id);
            paras.Add(115,span);
            paras.Add(114,round);
            peer.OpCustom((byte)OpCode.Video,paras,true);
        }

        public void PlayBack(int videoid, GameObject go, string func)
        {
            _PlayBack(videoid, go, func);
        }

        private void _PlayBack(int videoid, GameObject go, string func)
        {
            var paras = Dic(go, func);
            paras.Add(105, user.id);
            paras.Add(100, videoid);
            peer.OpCustom((byte)OpCode.PlayBack, paras, true);
        }
        void IPhotonPeerListener.OnOperationResponse(OperationResponse operationResponse)
        {

            // Every response goes to Deresponse, whatever its return code.
            Deresponse(operationResponse.OperationCode, operationResponse.ReturnCode, operationResponse.DebugMessage, operationResponse.Parameters);

        }
        void IPhotonPeerListener.OnStatusChanged(StatusCode statusCode)
        {
            switch (statusCode)
            {
                case StatusCode.Connect:
                    gameObjects.Clear(); // no reply to a request made before this connection can come any more

                    // The listener hears about the connection before the login or info request is
                    // queued.
                    EventListenner.SendMessage("OnConnectionSuccess");
					if (GetInfo)
						GetInitInfo ();
					else
						UserLogin ();

                    break;
				case StatusCode.Disconnect:
					UnityEngine.Debug.Log ("服务器已断开");
					// Only the listener is told; pending stamps stay registered until the next
					// Connect clears them.
					EventListenner.SendMessage ("OnSelfDisconnect");
					break;
                default:
                    break;
            }
			// Checked separately from the switch: any status code numerically above 1025 is
			// reported as a connection error, with the message chosen by GetInfo.
			if (((int)statusCode) > 1025) {

				Debug.Log ("连接异常:  "+statusCode);
				if (GetInfo)
					EventListenner.SendMessage ("OnErrorGetInfo");
				else
					EventListenner.SendMessage ("OnErrorDisconnect");
			}
        }

        private void Deevent(byte eventCode, Dictionary<byte, object> paras)
        {

            // A hint in any event is forwarded before normal dispatch, so the event is still
            // handled below.
            if (paras.ContainsKey((byte)ParameterCode.Hint))
            {
                EventListenner.SendMessage("Hint", paras[(byte)ParameterCode.Hint].ToString());
                UnityEngine.Debug.Log("hint:"+paras[(byte)ParameterCode.Hint].ToString());
            }
            switch (eventCode)
            {
				  

                        #region 通用事件
                    case (byte)EventCode.HintMSG:
                        EventListenner.SendMessage("Line", paras[(byte)ParameterCode.MSG]);
                        break;
				    case (byte)EventCode.PlayerEnter:
					    // Game events are forwarded only when GameCode equals phzgame.FPF1; for
					    // other games these cases drop the event.
					    if((int)paras[(byte)ParameterCode.GameCode]==phzgame.FPF1)
                            EventListenner.SendMessage("FPFPlayerEnterDesk", paras);
					    break;
				    case (byte)EventCode.PlayerLeave:
					    if((int)paras[(byte)ParameterCode.GameCode]==phzgame.FPF1)
						    EventListenner.SendMessage("FPFPlayerLeaveDesk", (int)paras[(byte)ParameterCode.SeatNumber]);
					    break;
				    case (byte)EventCode.DismissRoom:
					    if((int)paras[(byte)ParameterCode.GameCode]==phzgame.FPF1)
						    EventListenner.SendMessage("FPFBreakDesk",paras);
					    break;
                        #endregion
                        #region 潜分发事件
                    case (byte)FPFEventCode.SendCard:
					    if((int)paras[(byte)ParameterCode.GameCode]==phzgame.FPF1)
						    EventListenner.SendMessage("FPFSendCards",new List<int>((int[])paras[(byte)ParameterCode.MSG]) );
					    break;
				    case (byte)FPFEventCode.SendFirtCard:
					    if((int)paras[(byte)ParameterCode.GameCode]==phzgame.FPF1)
						    EventListenner.SendMessage("FPFFirstCard",paras);
					    break;
				    case (byte)FPFEventCode.TurnOut:
					    if((int)paras[(byte)ParameterCode.GameCode]==phzgame.FPF1)
						    EventListenner.SendMessage("FPFOutTurn",paras);
					    break;
				#endregion
                   default:
                        // Unlisted codes are dispatched by name: the evCode member name becomes
                        // the listener method receiving paras; a code with no member name becomes
                        // its number as a string.
                        var funcname = ((evCode)eventCode).ToString();
                        EventListenner.SendMessage(funcname, paras);
                    break;
            }
        }

        private void Deresponse(byte opCode, int returnCode, string reason, Dictionary<byte, object> paras)
        {
			// Order matters below: the hint goes out first, then the reason is added so callbacks
			// can read it, then GETINFO goes to OnInfoBack, and last the stamped caller gets
			// paras.
			if (returnCode == (byte)ReturnCode.Successed)
			{
				Debug.Log (returnCode+" : "+reason);
			}
            if (paras.ContainsKey((byte)ParameterCode.Hint))
            {
                EventListenner.SendMessage("Hint", paras[(byte)ParameterCode.Hint].ToString());
            }
            if (returnCode==(byte)ReturnCode.Successed)
            {
                // On success only, the DebugMessage is stored under Reason.
                paras.Add((byte)ParameterCode.Reason,reason);
            }
            if (opCode == (byte)OpCode.GETINFO)
            {
                EventListenner.SendMessage("OnInfoBack", paras);
            }
            if (paras.ContainsKey((byte)ParameterCode.Stamp))
            {
                // This check uses Unity's GameObject bool conversion, so a destroyed caller gets
                // no message while its entry is still removed below.
                if (gameObjects[(int)paras[(byte)ParameterCode.Stamp]])
				gameObjects[(int)paras[(byte)ParameterCode.Stamp]].SendMessage((string)paras[(byte)ParameterCode.CallBack], paras, SendMessageOptions.DontRequireReceiver);
                // Removing the stamp makes each request's callback fire at most once.
                if(gameObjects.ContainsKey((int)paras[(byte)ParameterCode.Stamp]))
                    gameObjects.Remove((int)paras[(byte)ParameterCode.Stamp]);
                
            }
        }

        //Weixin 

        public string GetApplyTokenURL(string code)
        {
            return _GetApplyTokenURL(code);
        }
        private string _GetApplyTokenURL(string code)
        {
            // Builds the authorization-code exchange URL from the app constants and the given
            // code, concatenated as given.
            return "https://api.weixin.qq.com/sns/oauth2/access_token?appid=" + appId + "&secret=" + appSecret + "&code=" + code + "&grant_type=authorization_code";
        }

        public string GetCheckTokenURL()
        {
            return _GetCheckTokenURL();
        }
        private string _GetCheckTokenURL()
        {
            // Uses the stored accessToken and openid, so SetAccessToken and SetOpenID must run
            // first; a null field becomes empty text in the URL.
            return "https://api.weixin.qq.com/sns/auth?access_token=" + accessToken + "&openid=" + openid;
        }

        public string GetRefreshTokenURL()
        {
            return _GetRefreshTokenURL();
        }
        private string _GetRefreshTokenURL()
        {

            // Uses the refreshToken stored by SetRefreshToken.
            return "https://api.weixin.qq.com/sns/oauth2/refresh_token?appid=" + appId + "&grant_type=refresh_token&refresh_token=" + refreshToken;
        }

        public string GetUserInfoURL()
        {
            return _GetUserInfoURL();
        }
        private string _GetUserInfoURL()
        {
            return "https://api.weixin.qq.com/sns/userinfo?access_token=" + accessToken + "&openid=" + openid;
        }

        public string RefreshToken
        {
            get
            {
                return _RefreshToken();
            }
        }
        private string _RefreshToken()
        {
            return refreshToken;
        }
        /// <summary>
        /// A null or empty token is rejected with false and leaves the stored value unchanged;
        /// otherwise it is stored and true returned.
        /// </summary>
        public bool SetRefreshToken(string newToken)
        {
            if(!string.IsNullOrEmpty(newToken))
            {
                return _SetRefreshToken(newToken);
            }

            return false;
        }

        private bool _SetRefreshToken(string newToken)
        {
            refreshToken = newToken;

            return  true;
        }


        public string AccessToken
        {
            get
            {
                return _AccessToken();
            }
        }

        private string _AccessToken()
        {
            return accessToken;
        }
        /// <summary>
        /// Same rule as SetRefreshToken, applied to accessToken.
        /// </summary>
        public bool SetAccessToken(string newToken)
        {
            if (!string.IsNullOrEmpty(newToken))
            {
                return _AccessToken(newToken);
            }

            return false;
        }

        private bool _AccessToken(string newToken)
        {
            accessToken = newToken;

            return true;
        }

        /// <summary>
        /// Same rule as SetRefreshToken, applied to openid.
        /// </summary>
        public bool SetOpenID(string newopenid)
        {
            if (!string.IsNullOrEmpty(newopenid))
            {
                return _OpenID(newopenid);
            }

            return false;
        }

        private bool _OpenID(string newopenid)
        {
            openid = newopenid;

            return true;
        }

        public string OpenID
        {
            get
            {
                return openid;
            }
        }
    }
}
