/*
 * On first enable, fills the summary panel for all three players and tracks the highest score and
 * its seat. The share button is lit only when this player holds that score and it is at least 200.
 * A click checks both rules again. On the first share it then builds a title, a taunt and an icon
 * tier from the score and the other players' names, and passes them to the share call.
 */
using UnityEngine;
using UnityEngine.UI;
using MyClasses;

public class gaojie : MonoBehaviour {
	int topscore;
	int topseat;
	int myscore;
	/// <summary>
	/// Limits the fill to the first OnEnable, so enabling the panel again adds no duplicate hu
	/// lines and does not recount scores.
	/// </summary>
	private bool once = true;
	public Sprite showofflight;
	public Button showoffbtn;
	public GameObject huprefab;
	string title = string.Empty;
	string othname = string.Empty;
	string info = string.Empty;
	string icon = string.Empty;
	void OnEnable () {
		if (once) {
			once = false;
			for (var i = 0; i < 3; i++) {
				SetPlayer (FPFSUM.result.players [i]);
			}
			// When scores tie for the top, this player counts as the winner. E.g. scores 300, 300
			// and -600 give the share to the local seat if it holds one of the 300s.
			if (myscore == topscore) {
				topseat = FPFPlayers.desk.yourSeat;		
			}
			if((topseat == FPFPlayers.desk.yourSeat)&&(topscore>=200)){
				showoffbtn.animator.Play("showoff");
				showoffbtn.transform.GetChild(0).GetComponent<Image>().color = Color.white;
				showoffbtn.image.sprite = showofflight;
			}
		}
	}

	void SetPlayer(FPFResultPlayer player){
		// Each seat's panel is found by a path built from its seat number, e.g. seat 1 reads
		// bgbord/set1/boli1/p.
		var tran = transform.FindChild ("bgbord/set" + player.seat.ToString() + "/boli" + player.seat.ToString ()+ "/p");
		var pl =FPFPlayers.GetPlayer (player.seat);
		tran.FindChild ("head").GetComponent<Head> ().Url = pl.headimgurl;
		tran.FindChild ("name").GetComponent<NickName> ().nickname = pl.nickname;
		tran.FindChild ("id").GetComponent<Text> ().text = "ID:" + pl.fakeid;
		tran.FindChild ("info/window/layout/zimo").GetComponent<Text> ().text = "自摸次数：  " + player.gaoData.zimo;
		tran.FindChild ("info/window/layout/jiepao").GetComponent<Text> ().text = "接炮次数：  " + player.gaoData.jiepao;
		tran.FindChild ("info/window/layout/fangpao").GetComponent<Text> ().text = "放炮次数：  " + player.gaoData.fangpao;
		AddHu (tran.FindChild ("info/window/layout/cj"), player.gaoData);
		tran.FindChild ("xi/Text").GetComponent<Text> ().text = player.zongData.score.ToString ();
		tran.FindChild ("score/Text").GetComponent<Text> ().text = player.jifen.ToString ();
		if (player.seat == FPFPlayers.desk.yourSeat) {
			myscore = player.jifen;		
		}
		// Because the test is strictly greater, the first seat to reach a score keeps it, and ties
		// are settled afterwards in OnEnable.
		if (player.jifen > topscore) {
			topscore = player.jifen;
			topseat = player.seat;
		}
	}

	void CheckShowOff(){		
		var yourname = string.Empty;
		for (var i = 0; i < 3; i++) {
			if(FPFSUM.result.players[i].seat != FPFPlayers.desk.yourSeat){
				// The first other player gets a trailing separator and the second is appended
				// after it, giving "(+50分)A、(-80分)B".
				if(othname == string.Empty)
					othname = "(" + numbertostring(FPFSUM.result.players [i].jifen) + "分)" + GetNickname(i) + "、";
				else othname += "(" + numbertostring(FPFSUM.result.players [i].jifen) + "分)" + GetNickname(i);
			}else{
				yourname = GetNickname(i);
			}
		}
		// Tiers step every 200 points from 200, e.g. a top score of 650 gives the third tier with
		// icon "2".
		if (topscore >= 1000) {
			title = "[最强王者] : (" + numbertostring(topscore) + "分)" + yourname;
			info = othname + "，我膨胀了！还有谁,我要打十个！";
			icon = "4";
		} else if (topscore >= 800) {
			title = "[璀璨钻石] : (" + numbertostring(topscore) + "分)" + yourname;
			info = othname + "，被我吊打了,以后看见我躲着走!";
			icon = "3";
		} else if (topscore >= 600) {
			title = "[荣耀黄金] : (" + numbertostring(topscore) + "分)" + yourname;
			info = othname + "，感谢你们的拜师费!继续拜师吧!";
			icon = "2";
		} else if (topscore >= 400) {
			title = "[不屈白银] : (" + numbertostring(topscore) + "分)" + yourname;
			info = othname + "，底裤还在吗?需要借钱打车吗?";
			icon = "1";
		} else if (topscore >= 200) {
			title = "[英勇黄铜] : (" + numbertostring(topscore) + "分)" + yourname;
			info = othname + "，不要怕,这才刚刚开始!";
			icon = "0";
		} 
	}


	public void ClickShowOff(){
		if (topseat != FPFPlayers.desk.yourSeat) {
			Creat.Hint("只有大赢家能炫耀哦，再接再厉吧。");
			return;
		}
		if (topscore < 200) {
			Creat.Hint("200分以上才能炫耀哦，再接再厉吧。");
			return;
		}
		// The share text is only built on the first click; later clicks reuse it.
		if(title == string.Empty)
			CheckShowOff();
		Core.core.ShareShow (icon, title, info);
	}


	// Update is called once per frame
	void Update () {
	
	}
	/// <summary>
	/// Adds one line per hu type with a count above zero, in this fixed order.
	/// </summary>
	void AddHu(Transform parent,FPFHuData gao)
	{
		if (gao.huType.tianhu > 0) {
			NewHu(parent,"天胡",gao.huType.tianhu);
		}
		if (gao.huType.dihu > 0) {
			NewHu(parent,"地胡",gao.huType.dihu);
		}
		if (gao.huType.haidihu > 0) {
			NewHu(parent,"海底胡",gao.huType.haidihu);
		}
		if (gao.huType.honghu > 0) {
			NewHu(parent,"红胡",gao.huType.honghu);
		}
		if (gao.huType.kahu > 0) {
			NewHu(parent,"卡胡",gao.huType.kahu);
		}
		if (gao.huType.sanshihu > 0) {
			NewHu(parent,"三十胡",gao.huType.sanshihu);
		}
		if (gao.huType.shisanhong > 0) {
			NewHu(parent,"十三红",gao.huType.shisanhong);
		}
		if (gao.huType.wuhu > 0) {
			NewHu(parent,"乌胡",gao.huType.wuhu);
		}
		if (gao.huType.yidianzhu > 0) {
			NewHu(parent,"一点朱",gao.huType.yidianzhu);
		}
		if (gao.huType.yikuaibian > 0) {
			NewHu(parent,"一块扁",gao.huType.yikuaibian);
		}
	}

	void NewHu(Transform parent,string key,int count)
	{
		GameObject obj = Instantiate (huprefab);
		obj.GetComponent<Text> ().text = key+ " " +count + "次";
		obj.transform.SetParent (parent, false);
		obj.SetActive (true);
	}

	/// <summary>
	/// Zero and positive values get a plus sign, e.g. 0 gives "+0" while -30 stays "-30".
	/// </summary>
	string numbertostring(int value){
		if(value<0)
			return value.ToString();
		return "+"+value;
	}
	/// <summary>
	/// Names longer than four characters keep their first four, followed by "...".
	/// </summary>
	string SubName(string nickname){
		if (nickname.Length > 4)
			return nickname.Substring (0, 4) + "...";
		return nickname;
	}

	/// <summary>
	/// Reads the name already shown on the panel, removes its spaces, then shortens it.
	/// </summary>
	string GetNickname(int seat)
	{
		var name = transform.FindChild ("bgbord/set"+seat +"/boli" +seat +"/p/name/name").GetComponent<Text> ().text;
		name = name.Replace(" ",string.Empty);
		return SubName(name);
	}
}
