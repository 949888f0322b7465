/*
 * Shows the user's match history on three levels: the room list, the gaos of a chosen room, then
 * the jus of a chosen gao. Each level is fetched from the server with the name of a callback on
 * this object to call with the reply. step records the current level, and it decides what a row
 * click loads and where Back returns. A replay is picked from a row or by typed ID. It then closes
 * the lobby and game windows and reopens the game screen in replay mode.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using MyClasses;

public class battle : MonoBehaviour {
	/// <summary>
	/// Cached replies for each level, so Back can redraw an earlier level without a new request.
	/// </summary>
	private MyClasses.Battle rooms,gaos,jus;
	public Transform layout;
	public GameObject Playerprefab,videoprefab,backbutton,norecords;
	/// <summary>
	/// The span of the room chosen on level one, kept so the level-two request can send it again.
	/// </summary>
	long span;
	/// <summary>
	/// 1 shows rooms, 2 shows gaos of a room, 3 shows jus of a gao.
	/// </summary>
	int step = 1;
	public InputField chazhao;

	void Start() {
		// History is only requested once a user id is set. GetRooms is called by name when the
		// reply arrives.
		if(Core.joy1.user.id != 0)
			Core.joy1.GetRecords(gameObject,"GetRooms");
	}
	void GetRooms(Dictionary<byte, object> paras)
	{
		if (Core.HasError (paras))
		{
			norecords.SetActive(true);
			return;
		}
		// Key 98 carries the serialized Battle list in each of these replies.
		rooms = Core.joy1.DeSerialize<MyClasses.Battle>(paras[(byte)98]);
		norecords.SetActive(rooms.battle.Count == 0);
		SetRecords (rooms, true);		
		backbutton.SetActive (false);
	}
	void GetGaos(Dictionary<byte, object> paras)
	{
		if (Core.HasError (paras))
		{
			norecords.SetActive(true);
			return;
		}
		gaos = Core.joy1.DeSerialize<MyClasses.Battle>(paras[(byte)98]);
		SetRecords (gaos, false);		
		backbutton.SetActive (true);
	}
	void GetJus(Dictionary<byte, object> paras)
	{
		if (Core.HasError (paras))
		{
			norecords.SetActive(true);
			return;
		}
		jus = Core.joy1.DeSerialize<MyClasses.Battle>(paras[(byte)98]);
		SetJus (jus);		
		backbutton.SetActive (true);
	}
	private void SetJus(MyClasses.Battle bt)
	{
		step = 3;
		norecords.SetActive (bt.battle.Count == 0);
		// Child 0 is the hidden template that every row is cloned from, so it is kept while the
		// other rows are destroyed.
		for (int i = 1; i < layout.childCount; i++)
		{
			Destroy(layout.GetChild(i).gameObject);
		}
		for (int i = 0; i < bt.battle.Count; i++)
		{			
			GameObject gao = Instantiate(layout.GetChild(0).gameObject);
			// On this level rows are named by span, not by index. GetPlayBack parses that name as
			// the replay ID, and GetDetail ignores this level.
			gao.name = bt.battle[i].span.ToString();
			gao.transform.GetChild (0).GetComponent<Text>().text = "第 " + bt.battle[i].round +" 局 - ID: " + bt.battle[i].span;
			// Drops everything from the first dot of the time, e.g. "12:30:45.123" shows as
			// "12:30:45".
			gao.transform.GetChild (1).GetComponent<Text>().text = bt.battle[i].time.Split('.')[0];
			// nicknames, scores and jifens are parallel lists read at the same index j.
			for (int j = 0; j < bt.battle[i].nicknames.Count; j++)
			{
				GameObject player = Instantiate(Playerprefab);
				player.transform.GetChild (0).GetComponent<NickName>().nickname =  bt.battle[i].nicknames[j];
				player.transform.GetChild (1).GetComponent<Text>().text =  bt.battle[i].scores[j] + "息";
				player.transform.GetChild (2).GetComponent<Text>().text =  "积分: " + bt.battle[i].jifens[j];
				// Player cards are placed under the row's fourth child.
				player.transform.SetParent(gao.transform.GetChild(3),false);
				player.SetActive (true);
			}
			// Jus rows hide the detail button and show the video button, so the only thing they
			// offer is a replay.
			gao.transform.FindChild ("detail").gameObject.SetActive(false);
			gao.transform.FindChild ("video").gameObject.SetActive(true);
			gao.transform.SetParent(layout,false);
			gao.SetActive (true);
		}
	}
	private void SetRecords(MyClasses.Battle bt,bool isroom)
	{
		if (isroom) {
			step = 1;
		} else {
			step = 2;	
		}
		norecords.SetActive (bt.battle.Count == 0);
		for (int i = 1; i < layout.childCount; i++)
		{
			Destroy(layout.GetChild(i).gameObject);
		}
		for (int i = 0; i < bt.battle.Count; i++)
		{			
			GameObject gao = Instantiate(layout.GetChild(0).gameObject);
			if(isroom){
				gao.name = i.ToString();
				gao.transform.GetChild (0).GetComponent<Text>().text =  bt.battle[i].game + "["+bt.battle[i].desk+"]";
			}else{
				gao.name = i.ToString();
				gao.transform.GetChild (0).GetComponent<Text>().text = "第 " + bt.battle[i].round +" 告";
			}
			gao.transform.GetChild (1).GetComponent<Text>().text =  bt.battle[i].time.Split('.')[0];			
			for (int j = 0; j < bt.battle[i].nicknames.Count; j++)
			{
				GameObject player = Instantiate(Playerprefab);
				player.transform.GetChild (0).GetComponent<NickName>().nickname =  bt.battle[i].nicknames[j];
				player.transform.GetChild (1).GetComponent<Text>().text =  bt.battle[i].scores[j] + "息";
				player.transform.GetChild (2).GetComponent<Text>().text =  "积分: " + bt.battle[i].jifens[j];
				player.transform.SetParent(gao.transform.GetChild(3),false);
				player.SetActive (true);
			}		
			gao.transform.SetParent(layout,false);
			gao.SetActive (true);
		}
	}
	/// <summary>
	/// Row names are indexes into the cached list of the current level. On level one the chosen
	/// room's span is kept and its gaos are requested. On level two the chosen gao's round is sent
	/// with that span to fetch its jus.
	/// </summary>
	public void GetDetail(GameObject obj){
		int index = int.Parse (obj.name);
		if (step == 1) {
			span =  rooms.battle[index].span;
			Core.joy1.GetRecordDetail(span,gameObject,"GetGaos");
		}
		if(step == 2)
		{
			Core.joy1.Video(gaos.battle[index].round,span,gameObject,"GetJus");
		}
	}

	public void GetPlayBack(GameObject obj)
	{
		int index = int.Parse (obj.name);
		FPFVideo.ID = index;
		Core.joy1.PlayBack(index,gameObject,"PlayBack");
	}
	/// <summary>
	/// Redraws the level above from the cached lists, with no new request. SetRecords resets step
	/// to match.
	/// </summary>
	public void Back(){
		if (step == 2) {
			SetRecords (rooms, true);
			backbutton.gameObject.SetActive (false);
		}
		if (step == 3) {
			SetRecords (gaos, false);		
		}
	}

	public void Close(){
		Destroy (gameObject);
	}

	public void FindVideo(string videoid)
	{
		var number = 0;
		// Only a whole number is accepted as a replay ID; any other text shows a hint instead.
		if (int.TryParse (videoid, out number)) {
			FPFVideo.ID = number;
			Core.joy1.PlayBack(number,gameObject,"PlayBack");
		} else {
			Creat.Hint("请输入录像的ID号，玩家可通过小局战绩获得ID");
		}
	}

	/// <summary>
	/// Key 118 carries the replay data. Any open lobby and game windows are destroyed first, and
	/// the game screen is then created again with its video child turned on. The loop looks through
	/// the three seats for this user's id, so the replay is shown from that user's seat.
	/// </summary>
	private void PlayBack(Dictionary<byte, object> paras)
	{
		if (Core.HasError (paras))
		{
			return;
		}
		if (Core.windows["lobby"])
		{
			Destroy(Core.windows["lobby"]);
		}
		if (Core.windows["FPF"])
		{
			Destroy(Core.windows["FPF"]);
		}
		FPFVideo.fpfvideos = Core.joy1.DeSerialize<MyClasses.FPFVideos>(paras[(byte)118]);
		FPFPlayers.desk = FPFVideo.fpfvideos.desk;
		for (var i = 0; i < 3; i++) {
			if(FPFPlayers.desk.players[i].id == Core.joy1.user.id){
				FPFPlayers.desk.yourSeat = FPFPlayers.desk.players[i].seat;
			}
		}
		Creat.Main("FPF").transform.FindChild("video").gameObject.SetActive(true);
		FPFVideo.VideoOn = true;
		Destroy (gameObject);
	}
}
