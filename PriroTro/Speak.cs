/*
 * Shows a player's speech bubble in one of three forms: free text, a canned phrase with its voice
 * clip chosen by sex, or an empty bubble with a second child shown for the length of a recording.
 * Update counts the timer down and hides all of it when the time runs out.
 */
using UnityEngine;
using UnityEngine.UI;

public class Speak : MonoBehaviour {
	string[] voices = {"大哥，行行好，让我摸一把吧。",
						"如果不是我放的炮，那这局牌真是太有意思了。",
						"偎牌的感觉就好比股票套牢。",
						"全凭一双手，从一摸到九。",
						"人比人气死人，牌比牌乐开怀。",
						"哈哈，没想到我也能摸到最后一张。",
						"我要好好想想，这牌拆还是不拆。",
						"想要的牌从来摸不到，想吃的牌都是下家打掉。",
						"没有拆不掉的搭子，只有不努力的小三。",
						"对我来说，牌局只有两种。",
						"快点啊，都等到我花都谢了。",
						"不要走，决战到天亮。"
															};
	/// <summary>
	/// -100 marks the bubble as idle. Update only counts down while tick is above -80, and Hide
	/// puts it back to -100.
	/// </summary>
	float tick = -100f;
	public void Show(string words)
	{
		GetComponent<Image>().enabled = true;
		transform.GetChild (0).GetComponent<Text>().text =  words;
		transform.GetChild (0).gameObject.SetActive (true);
		tick = 5;
	}
	public void Show(int voice,int sex)
	{
		GetComponent<Image>().enabled = true;
		transform.GetChild (0).GetComponent<Text>().text =  voices[voice];
		transform.GetChild (0).gameObject.SetActive (true);
		Core.PlayOneShot("Voice/" + sex + "/voice" + voice);
		tick = 5;
	}

	public void Show(float recordlength)
	{
		GetComponent<Image>().enabled = true;
		transform.GetChild (0).GetComponent<Text>().text =  string.Empty;
		transform.GetChild (0).gameObject.SetActive (true);
		transform.GetChild (1).gameObject.SetActive (true);
		tick = recordlength;
	}

	// Update is called once per frame
	void Update () {
		if (tick > -80) {
			tick -= Time.deltaTime;
			if(tick<=0f)
				Hide ();
		}
	}

	public void Hide(){
		tick = -100;
		GetComponent<Image>().enabled = false;
		transform.GetChild (0).GetComponent<Text>().text = string.Empty;
		transform.GetChild (0).gameObject.SetActive (false);
		transform.GetChild (1).gameObject.SetActive (false);
	}
}
