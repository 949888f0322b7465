/*
 * Turns server replies, passed in as dictionaries keyed by byte codes, into client changes: where
 * to go after login, entering and leaving the FPF desk, dealing and play actions, results, player
 * interactions and account updates. Most table handlers first test that the "FPF" window exists,
 * so a message that arrives after the table is closed is dropped. Shared state lives in static
 * fields of Core, FPFPlayers and FPFSUM. A login that finds the desk on another server hands off
 * to Core.ConnectToOthSvr, and OnSelfDisconnect finishes that hop.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using PriroTro;
using MyClasses;

public class CallBack : MonoBehaviour
{
	/// <summary>
	/// Assigned in Start, so it is null until this component's first frame; Core passes its
	/// gameObject as the target for EnterFPFDesk replies.
	/// </summary>
	public static CallBack instance=null;
	/// <summary>
	/// Set by Core when the D key is pressed; OnSelfDisconnect uses it once to reload scene 0 and
	/// then clears it.
	/// </summary>
	public static bool ReLoadOnDisconnect = false;

	void Start() {
		instance = this;
	}
		
	void Update()
	{
		
	}

	private void Hint(string hint)
	{
		Creat.Hint(hint);
	}
		
	/// <summary>
	/// Key 69 carries error text. On success the user record decides the next step: rejoin a seated
	/// FPF desk, finish a server hop, or open the lobby.
	/// </summary>
	void OnUserLogin(Dictionary<byte,object> paras) 
	{
		if (paras.ContainsKey((byte)69))
		{
			// An error during a server hop clears the hop flag before disconnecting, so
			// OnSelfDisconnect does not start another hop.
			if (Core.joy1.Connetothsvr)
			{
				Core.joy1.Connetothsvr = false;
				Core.joy1.DisconnectServer();
			}
			else
			{
				Creat.Hint((string)paras[(byte)69]);
				Core.windows["login"].SendMessage("EnableWXLogin");
			}
		}
		else
		{
			if (Core.windows["login"])
				Core.windows["login"].SendMessage("TXT","登陆成功...");
			// Key 117 holds the serialized User; game and desk both above zero mean the user is
			// still seated at a desk.
			Core.joy1.user = Core.joy1.DeSerialize<User>(paras[(byte)117]);
			if (Core.joy1.user.game>0 && Core.joy1.user.desk>0)
			{
				Debug.Log(Core.joy1.user.desk);
				// Only FPF1 desks are rejoined, and only while the login window is alive; any
				// other case does nothing here.
				if (Core.joy1.user.game == phzgame.FPF1 && Core.windows["login"])
				{
					Core.windows["login"].SendMessage("TXT","回到放炮罚房间...");
					int desk = Core.joy1.user.desk;
					// After a hop, the new server's login arrives with the flag still set; it is
					// cleared so that a later disconnect is not taken as another hop.
					if (Core.joy1.Connetothsvr)
					{
						Core.joy1.Connetothsvr = false;
					}
					// ips, starts and ends are parallel arrays from Core.OnInfoBack. Example: desk
					// 1500 with starts[1]="1000" and ends[1]="1999" matches index 1. It enters
					// directly if ips[1] is the current server, otherwise it hops there and this
					// method runs again on the new server. If no range matches, nothing happens.
					for (int i=0;i<Core.core.ips.Length;i++)
					{
						int start = int.Parse(Core.core.starts[i]);
						int end = int.Parse(Core.core.ends[i]);
						if (desk>=start && desk<=end)
						{
							if (Core.core.SvrIP == Core.core.ips[i])
							{
								Core.joy1.EnterDesk(phzgame.FPF1,desk,gameObject,"EnterFPFDesk");
							}
							else
							{
								Core.core.ConnectToOthSvr(Core.core.ips[i],desk);
							}
							break;
						}
					}
				}
			}
			else if (Core.joy1.Connetothsvr)
			{
				// Not seated but reached through a hop, so enter the room number that
				// ConnectToOthSvr stored.
				Core.joy1.Connetothsvr = false;
				Core.joy1.EnterDesk(phzgame.FPF1,Core.core.nextroomname,gameObject,"EnterFPFDesk");
			}
			else
			{
				// Plain login: open the lobby and then remove the login window.
				Creat.Main("lobby");
				if (Core.windows["login"])
				{
					Destroy(Core.windows["login"]);
				}
			}
		}
	}

	/// <summary>
	/// Reloads scene 0 from scratch after an unexpected disconnect.
	/// </summary>
	public void OnErrorDisconnect()
	{
		Creat.Hint ("连接断开");
		SceneManager.UnloadScene (0);
		SceneManager.LoadScene (0);
	}

	/// <summary>
	/// Checks three states in order: info fetch, server hop, requested reload. During an info fetch
	/// with no server chosen yet, Init retries with the next info host; otherwise the info phase is
	/// over and only its flag is cleared.
	/// </summary>
	public void OnSelfDisconnect()
	{
		if (Core.joy1.GetInfo)
		{
			if (Core.core.SvrIP == string.Empty)
			{
				Core.core.Init();
			}
			else
			{
				Core.joy1.GetInfo=false;
			}
		}
		else if (Core.joy1.Connetothsvr)
		{
			// A hop is in progress: reconnect to the stored target server.
			Core.core.OnCTOSDisconnect();
		}
		else if (ReLoadOnDisconnect)
		{
			ReLoadOnDisconnect = false;
			SceneManager.UnloadScene (0);
			SceneManager.LoadScene (0);
		}
	}

	/// <summary>
	/// Queues the line in Notify.list and creates the notify window only when none exists, so
	/// repeated calls do not open duplicate windows.
	/// </summary>
	public void Line(string line)
	{
		Notify.list.Add(line);
		if (!Core.windows["notify"])
		{
			Creat.RunLine();
		}
	}

	/// <summary>
	/// On an error, fall back to the lobby unless the table is already open. On success, key 100
	/// holds the desk. It is stored before any windows from the entry paths (password prompt, hint,
	/// login, lobby) are removed and the FPF window is created.
	/// </summary>
	void EnterFPFDesk(Dictionary<byte,object> paras)
	{
		if (Core.HasError(paras))
		{
			if (!Core.windows["FPF"])
			{
				Creat.Main("lobby");
			}
		}
		else
		{
			FPFPlayers.desk = Core.joy1.DeSerialize<FPFDesk>(paras[(byte)100]);
			if (Core.windows["inputPassWord"])
			{
				Destroy(Core.windows["inputPassWord"]);
			}
			if (Creat.self.HintWindow)
			{
				Destroy(Creat.self.HintWindow);
			}
			if (Core.windows["login"])
			{
				Destroy(Core.windows["login"]);
			}
			if (Core.windows["lobby"])
			{
				Destroy(Core.windows["lobby"]);
			}
			Creat.Main("FPF");
			// Checked again after Creat.Main, so a hint window present at that point is removed as
			// well.
			if (Creat.self.HintWindow)
			{
				Destroy(Creat.self.HintWindow);
			}
		}
	}

	/// <summary>
	/// Key 112 holds the serialized player who joined.
	/// </summary>
	void FPFPlayerEnterDesk(Dictionary<byte,object> paras)
	{
		if (Core.windows["FPF"])
		{
			FPFPlayers.instance.NewPlayer(Core.joy1.DeSerialize<FPFPlayer>(paras[(byte)112]));
		}
	}

	/// <summary>
	/// If the seat that left is this client's own seat, the table closes and the lobby opens;
	/// otherwise only that seat is cleared.
	/// </summary>
	void FPFPlayerLeaveDesk(int seat)
	{
		if (Core.windows["FPF"])
		{
			if (seat == FPFPlayers.desk.yourSeat)
			{
				Destroy(Core.windows["FPF"]);
				Creat.Main("lobby");
			}
			else
			{
				FPFPlayers.instance.PlayerLeave(seat);
			}
		}
	}

	/// <summary>
	/// Resets Core.FPFDesk, which also turns off the rejoin in Core.OnApplicationPause. With a
	/// result in key 114 the summary window opens and the table stays open; without one the client
	/// returns to the lobby.
	/// </summary>
	void FPFBreakDesk(Dictionary<byte,object> paras)
	{
		Core.FPFDesk = 0;
		if (paras.ContainsKey((byte)114))
		{
			FPFSUM.result = Core.joy1.DeSerialize<FPFResult>(paras[(byte)114]);
			Creat.Window("FPFSUM");
		}
		else
		{
			Creat.Main("lobby");
			if (Core.windows["FPF"])
			{
				Destroy(Core.windows["FPF"]);
			}
			if (Core.windows["BreakDeskBoard"])
			{
				Destroy(Core.windows["BreakDeskBoard"]);
			}
		}
	}

	/// <summary>
	/// GameOn is sent before SendCards, so the window is switched on before the hand arrives.
	/// </summary>
	void FPFSendCards(List<int> cards)
	{
		if (Core.windows["FPF"])
		{
			Core.windows["FPF"].SendMessage("GameOn");
			Core.windows["FPF"].SendMessage("SendCards",cards);
		}
	}

	void FPFFirstCard(Dictionary<byte,object> paras)
	{
		if (Core.windows["FPF"])
		{
			Core.windows["FPF"].SendMessage("FirstCard",paras);
		}
	}

	/// <summary>
	/// Key 115 is the seat number in all the handlers below.
	/// </summary>
	void ActionTurn(Dictionary<byte,object> paras)
	{
		if (Core.windows["FPF"])
		{
			FPFPlayers.desk.actionTurn = (int)paras[(byte)115];
		}
	}

	void FPFOutTurn(Dictionary<byte,object> paras)
	{
		if (Core.windows["FPF"])
		{
			FPFPlayers.desk.outSeat = (int)paras[(byte)115];
			// The outline is shown only when it is this client's turn to play a card.
			Core.windows["FPF"].transform.FindChild("outline").gameObject.SetActive(FPFPlayers.desk.outSeat == FPFPlayers.desk.yourSeat);
		}
	}

	void OutFPFCard(Dictionary<byte,object> paras)
	{
		if (Core.windows["FPF"])
		{
			FPFPlayers.instance.OutCard((int)paras[(byte)115],(int)paras[(byte)99]);
		}
	}

	/// <summary>
	/// Ti, Wei, Pao and Peng all pass key 119 as an FPFWord to OutWord; Chi differs because it uses
	/// FPFChiWords and OutChi.
	/// </summary>
	void FPFTi(Dictionary<byte,object> paras)
	{
		if (Core.windows["FPF"])
		{
			FPFPlayers.instance.OutWord((int)paras[(byte)115],Core.joy1.DeSerialize<FPFWord>(paras[(byte)119]));
		}
	}

	void GetFPFCard(Dictionary<byte,object> paras)
	{
		if (Core.windows["FPF"])
		{
			// Action buttons are switched off before the drawn card is shown.
			FPFActions.Disable();
			FPFPlayers.instance.GetCard((int)paras[(byte)115],(int)paras[(byte)99]);
		}
	}

	void FPFWei(Dictionary<byte,object> paras)
	{
		if (Core.windows["FPF"])
		{
			FPFPlayers.instance.OutWord((int)paras[(byte)115],Core.joy1.DeSerialize<FPFWord>(paras[(byte)119]));
		}
	}

	void FPFPao(Dictionary<byte,object> paras)
	{
		if (Core.windows["FPF"])
		{
			FPFPlayers.instance.OutWord((int)paras[(byte)115],Core.joy1.DeSerialize<FPFWord>(paras[(byte)119]));
		}
	}

	void FPFPeng(Dictionary<byte,object> paras)
	{
		if (Core.windows["FPF"])
		{
			FPFPlayers.instance.OutWord((int)paras[(byte)115],Core.joy1.DeSerialize<FPFWord>(paras[(byte)119]));
		}
	}

	void FPFChi(Dictionary<byte,object> paras)
	{
		if (Core.windows["FPF"])
		{
			FPFPlayers.instance.OutChi((int)paras[(byte)115],Core.joy1.DeSerialize<FPFChiWords>(paras[(byte)119]));
		}
	}

	/// <summary>
	/// Key 98 holds which of hu, peng and chi are possible. Every seat's options are logged, but
	/// the action board is enabled only for this client's own seat.
	/// </summary>
	void GetFPFHuPengChiBoard(Dictionary<byte,object> paras)
	{
		if (Core.windows["FPF"])
		{
			FPFHuPengChiBoard board = Core.joy1.DeSerialize<FPFHuPengChiBoard>(paras[(byte)98]);
			string nickname = FPFPlayers.GetPlayer((int)paras[(byte)115]).nickname;
			Debug.Log(nickname + " - " + (board.hu?"胡 ":" ") + (board.peng?"碰 ":" ") + (board.chi?"吃 ":" "));
			if ((int)paras[(byte)115] == FPFPlayers.desk.yourSeat)
			{
				FPFActions.EnableBoard(board);
			}
		}
	}

	void FPFHu(Dictionary<byte,object> paras)
	{

		if (Core.windows["FPF"])
		{
			FPFPlayers.instance.Hu((int)paras[(byte)115]);
		}
	}

	void FPFBadCard(Dictionary<byte,object> paras)
	{

		if (Core.windows["FPF"])
		{
			FPFPlayers.instance.BadCard((int)paras[(byte)115]);
		}
	}

	/// <summary>
	/// Opens the result summary from key 114, but only while the table is open.
	/// </summary>
	void FPFResult(Dictionary<byte,object> paras)
	{

		if (Core.windows["FPF"])
		{
			FPFSUM.result = Core.joy1.DeSerialize<FPFResult>(paras[(byte)114]);
			Creat.Window("FPFSUM");
		}
	}


	/// <summary>
	/// Stores the result but does not open FPFSUM; the FPF window is told about the drawn game
	/// instead.
	/// </summary>
	void FPFHuangZhuang(Dictionary<byte,object> paras)
	{
		if (Core.windows["FPF"])
		{
			FPFSUM.result = Core.joy1.DeSerialize<FPFResult>(paras[(byte)114]);
			Core.windows["FPF"].SendMessage("HuangZhuang");
		}
	}

	/// <summary>
	/// Keys 10 to 13 are independent, so one message can carry several interactions, each
	/// attributed to seat 115.
	/// </summary>
	void GetInteraction(Dictionary<byte,object> paras)
	{
		if (Core.windows["FPF"])
		{
			if (paras.ContainsKey((byte)10))
			{
				FPFPlayers.instance.GetSmile((int)paras[(byte)10],(int)paras[(byte)115]);
			}
			if (paras.ContainsKey((byte)11))
			{
				FPFPlayers.instance.GetVoice((int)paras[(byte)11],(int)paras[(byte)115]);
			}
			if (paras.ContainsKey((byte)12))
			{
				Record.DownLoad((string)paras[(byte)12],(int)paras[(byte)115]);
			}
			if (paras.ContainsKey((byte)13))
			{
				FPFPlayers.instance.GetChat((string)paras[(byte)13],(int)paras[(byte)115]);
			}
		}
	}

	/// <summary>
	/// Key 102 is the sender's seat, 116 the target's seat and 110 the gift.
	/// </summary>
	void SendGift(Dictionary<byte,object> paras)
	{
		if (Core.windows["FPF"])
		{
			int from = (int)paras[(byte)102];
			int target = (int)paras[(byte)116];
			int gift = (int)paras[(byte)110];
			FPFPlayers.instance.Gift(from,target,gift);
		}
	}

	void BreakBoard(Dictionary<byte,object> paras)
	{
		// The global:: prefix is needed because this method's name, BreakBoard, hides the class of
		// the same name.
		global::BreakBoard.board = Core.joy1.DeSerialize<BreakDeskBoard>(paras[(byte)98]);
		if (Core.windows["BreakDeskBoard"])
		{
			// An open board is sent "Start" again so it picks up the new board data.
			Core.windows["BreakDeskBoard"].SendMessage("Start");
		}
		else
		{
			Creat.Window("BreakDeskBoard");
		}
	}

	void Message(Dictionary<byte,object> paras)
	{

	}
	/// <summary>
	/// Acts only on messages whose game code (103) is FPF1; key 116 carries the new status.
	/// </summary>
	void ChangeState(Dictionary<byte,object> paras)
	{
		if (paras.ContainsKey((byte)103) && paras.ContainsKey((byte)115))
		{
			if ((int)paras[(byte)103]==phzgame.FPF1 && Core.windows["FPF"])
			{
				FPFPlayers.instance.PlayerStatuChange((int)paras[(byte)115],(int)paras[(byte)116]);
			}
		}
	}
	void ChangeReady(Dictionary<byte,object> paras)
	{
		if (paras.ContainsKey((byte)103) && paras.ContainsKey((byte)115))
		{
			if ((int)paras[(byte)103]==phzgame.FPF1 && Core.windows["FPF"])
			{
				FPFPlayers.instance.PlayerReady((int)paras[(byte)115]);
			}
		}
	}
	/// <summary>
	/// Key 99 is the user's new card count; the lobby is refreshed if it is open.
	/// </summary>
	void Charge(Dictionary<byte,object> paras)
	{
		Core.joy1.user.card = (int)paras[(byte)99];
		if (Core.windows["lobby"])
		{
			Core.windows["lobby"].SendMessage("Refresh");
		}
	}
	/// <summary>
	/// Shows the shared-IP warning and passes it the raw value of key 115.
	/// </summary>
	void SameIp(Dictionary<byte,object> paras)
	{
		if (Core.windows["FPF"])
		{
			Core.windows["FPF"].transform.FindChild("sameiptip").gameObject.SetActive(true);
			Core.windows["FPF"].transform.FindChild("sameiptip").SendMessage("Set",paras[(byte)115]);
		}
	}
}
