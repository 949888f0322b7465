/*
 * Confirmation tip shown before the player plays a card that someone has wei'd. Open activates the
 * weitip child of the FPF window and stores a return target and method name, and Back sends the
 * player's choice there.
 */
using UnityEngine;
using UnityEngine.UI;

public class OutCheckWei : MonoBehaviour {

	GameObject robj;
	string rfunc;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	}

	public static void Open(int card, GameObject rtnobj, string rtnfunc) {
		Core.windows["FPF"].transform.FindChild("weitip").gameObject.SetActive(true);
		// Set runs after activation, so the text and the return target are fresh each time.
		Core.windows["FPF"].transform.FindChild("weitip").GetComponent<OutCheckWei>().Set(card,rtnobj,rtnfunc);
	}
	
	public void Set(int card, GameObject rtnobj, string rtnfunc)
	{
		transform.GetChild(1).GetComponent<Text>().text="有人偎了"+getcardname(card)+"\n打出后本盘内你将不能再吃和碰";
		robj=rtnobj;
		rfunc=rtnfunc;
	}

	public void Back(bool ok)
	{
		
		// Requires Set to have run first; ok is delivered as the single argument.
		robj.SendMessage(rfunc,ok);
	}
	
	string getcardname(int card)
	{
		// Values 1–10 map to the 小 names and 11–20 to the 大 names; any other value gets a generic
		// phrase.
		switch (card)
		{
			case 1:return "小一";
			case 2:return "小二";
			case 3:return "小三";
			case 4:return "小四";
			case 5:return "小五";
			case 6:return "小六";
			case 7:return "小七";
			case 8:return "小八";
			case 9:return "小九";
			case 10:return "小十";
			
			case 11:return "大一";
			case 12:return "大二";
			case 13:return "大三";
			case 14:return "大四";
			case 15:return "大五";
			case 16:return "大六";
			case 17:return "大七";
			case 18:return "大八";
			case 19:return "大九";
			case 20:return "大十";
			
			default:return "这张牌";
		}
	}
}
