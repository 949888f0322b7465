/*
 * Drives the table screen for one desk. Start shows the desk labels, stores the room id in Core
 * and PlayerPrefs, and clears the static drag state of PHZCard. SendCards rebuilds the local hand
 * as columns ("case" objects separated by blanks): it reuses a remembered layout when the sorted
 * cards match it exactly, and otherwise groups the cards with CardsRuler. During the deal, GameOn
 * starts the animations, and FirstCard animates the owner's first card and hands it to a coroutine
 * that adds it to the hand and calls SendCards again. The static helpers reach the live window
 * through Core.windows["FPF"]. Record and EndRecord mute two audio sources while the voice
 * recorder runs, then restore them.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

public class FPF : MonoBehaviour {

    public Text roomname;
    public Text round;
    public Text top;

    public Transform MyCards;

	// Use this for initialization
	void Start () {
        BackGroundMusic.Change(2);

        // Without a desk nothing below runs, so the labels keep their prefab text and the drag
        // state is not reset.
        if (FPFPlayers.desk == null) { return; }

        roomname.text = FPFPlayers.desk.id.ToString();
        // Shows the text as "gaoround / round   [currentround]".
        round.text = FPFPlayers.desk.gaoround + " / " + FPFPlayers.desk.round + "   [" + FPFPlayers.desk.currentround + "]";
        top.text = FPFPlayers.desk.top + "息封顶";

		
		Core.FPFDesk = FPFPlayers.desk.id;
		// The "room" key keeps the id in PlayerPrefs, so it outlives this scene.
		PlayerPrefs.SetInt ("room",FPFPlayers.desk.id);
        
        // These fields are static, so a drag left over from an earlier table would otherwise carry
        // into this one.
        PHZCard.CurrentCard = null;
        PHZCard.CurrentCase = null;
        PHZCard.DragingCard = null;
        PHZCard.moving = false;
    }

	public void OpenWindow(string window) {
        Creat.Window(window);
	}


    void FixedUpdate()
    {

    }



    public void GameOn()
	{
        transform.FindChild("dun").gameObject.SetActive(true);
        transform.FindChild("dun").GetComponent<Paidun>().Init(80);
        // Static; FirstCard lowers it by one for each card it draws.
        Paidun.LeftCards = 20;
        transform.FindChild("sendcard").GetComponent<Animator>().Play("sendcard");
        transform.FindChild("sameiptip").gameObject.SetActive(false);
        MyCards.GetComponent<Animator>().Play("cardsraise");
    }

    // 发手牌
    public void SendCards(List<int> cards)
	{

        // Hides the ready markers of seats 0 to 2.
        for (int i = 0; i < 3; i++)
        {
            transform.FindChild("players/" + i + "/ready").gameObject.SetActive(false);
        }

        // Cancels a drag in progress before the hand it belongs to is destroyed.
        if (PHZCard.draging != null && PHZCard.draging.activeInHierarchy) {
            PHZCard.draging.GetComponent<PHZDragingCard>().Cancel();
        }

        // Children 0 to 2 are template objects and stay; children 0 and 1 are cloned below as the
        // blank and the case column.
        for (int i = 3; i < MyCards.childCount; i++) {
            Destroy(MyCards.GetChild(i).gameObject);
        }


        // The list is stored only when the hand is empty. It is then the same object, so the Sort
        // below also reorders the player's handCards.
        if (FPFPlayers.GetPlayer(FPFPlayers.desk.yourSeat).handCards.Count == 0)
        {
            FPFPlayers.GetPlayer(FPFPlayers.desk.yourSeat).handCards = cards;
        }

        bool remenber = true;
        cards.Sort();

        // The comparison is positional, so a match happens only if remenbercardslist holds the
        // same values in the same ascending order.
        if (cards.Count == PHZcaseX.remenbercardslist.Count) {
            for (int i = 0; i < cards.Count; i++)
            {
                if (cards[i] != PHZcaseX.remenbercardslist[i]) {
                    remenber = false;
                }
            }
        }else {
            remenber = false;
        }

        Dictionary<int, List<int>> separeted;

        if (remenber)
        {
            separeted = PHZcaseX.remenbercards;
        }
        else
        {
            separeted = CardsRuler(cards);
        }

        // Each group becomes one case column, followed by a blank spacer.
        foreach (KeyValuePair<int,List<int>> each in separeted)
        {
            GameObject card = Instantiate(MyCards.GetChild(1).gameObject);
            GameObject blank = Instantiate(MyCards.GetChild(0).gameObject);
            card.name = "case";
            card.transform.SetParent(MyCards,false);
            blank.name = " ";
            blank.transform.SetParent(MyCards,false);

            // A group that starts with three equal cards (a triple or a quad from CardsRuler) is
            // tagged so it cannot be dragged.
            if (each.Value.Count >= 3 && each.Value[0] == each.Value[1] && each.Value[1] == each.Value[2]) {
                card.tag = "PHZUnDragable";
            }

            for (int i = 0; i < each.Value.Count; i++)
            {
                // The slots are children named "0" to "3", which fits the largest group of four
                // cards.
                card.transform.FindChild(i.ToString()).GetComponent<PHZCard>().card = each.Value[i];
            }

            card.SetActive(true);
            blank.SetActive(true);
        }

        // Checked only after the loop, and only logs.
        if (separeted.Count == 0) { Debug.Log("NoCards"); return; }

    }

    /// <summary>
    /// Groups cards greedily by counting each value in slots 0 to 20; a value outside that range
    /// throws IndexOutOfRangeException. The steps run in this order: quads, triples, 2-7-10 sets,
    /// 12-17-20 sets, and runs of three values held once each within 1–10 or 11–20. Then come a
    /// pair plus the single card 10 away, the remaining pairs, and finally the leftover singles in
    /// threes. Keys are pre-incremented, so they start at 2.
    /// </summary>
    public static Dictionary<int, List<int>> CardsRuler(List<int> cards)
    {
        int key = 1;
        Dictionary<int, List<int>> returnkv = new Dictionary<int, List<int>>();

        // Worked example with cards {2,7,10,10}: the counts are [2]=1, [7]=1 and [10]=2. The
        // 2-7-10 step takes one of each and leaves [10]=1. That card is a leftover single, so the
        // result is {2:[2,7,10], 3:[10]}.
        int[] cardsOfOne = new int[21];
        for (int i = 0; i < cards.Count; i++)
        {
            cardsOfOne[cards[i]]++;
        }

        // 四个一样的
        for (int i = 0; i < cardsOfOne.Length; i++)
        {
            if (cardsOfOne[i] == 4)
            {
                List<int> kindOfFour = new List<int>();
                kindOfFour.Add(i);
                kindOfFour.Add(i);
                kindOfFour.Add(i);
                kindOfFour.Add(i);
                returnkv.Add(++key, kindOfFour);
                cardsOfOne[i] = 0;
            }
        }

        
        // 三个一样的
        for (int i = 0; i < cardsOfOne.Length; i++)
        {
            if (cardsOfOne[i] == 3)
            {
                List<int> KindOfThree = new List<int>();
                KindOfThree.Add(i);
                KindOfThree.Add(i);
                KindOfThree.Add(i);
                returnkv.Add(++key, KindOfThree);
                cardsOfOne[i] = 0;
            }
        }


        // 红十
        for (int i = cardsOfOne[2], c = 0; c < i; ++c)
        {
            if (cardsOfOne[2] > 0 && cardsOfOne[7] > 0 && cardsOfOne[10] > 0)
            {
                List<int> redTen = new List<int>();
                redTen.Add(2);
                redTen.Add(7);
                redTen.Add(10);
                returnkv.Add(++key, redTen);
                cardsOfOne[2] -= 1;
                cardsOfOne[7] -= 1;
                cardsOfOne[10] -= 1;
            }

        }


        // 黑十
        for (int i = cardsOfOne[12], c = 0; c < i; ++c)
        {
            if (cardsOfOne[12] > 0 && cardsOfOne[17] > 0 && cardsOfOne[20] > 0)
            {
                List<int> BlackTen = new List<int>();
                BlackTen.Add(12);
                BlackTen.Add(17);
                BlackTen.Add(20);
                returnkv.Add(++key, BlackTen);
                cardsOfOne[12] -= 1;
                cardsOfOne[17] -= 1;
                cardsOfOne[20] -= 1;
            }

        }

        // 从小到大
        for (int i = 1; i < 9; i++)
        {
            // Only values held exactly once each qualify; values held twice are left for the pair
            // steps. i up to 8 allows the run 8,9,10 and never crosses from 10 to 11.
            if (cardsOfOne[i] == 1 && cardsOfOne[i + 1] == 1 && cardsOfOne[i + 2] == 1)
            {
                List<int> group = new List<int>();
                group.Add(i);
                group.Add(i + 1);
                group.Add(i + 2);
                returnkv.Add(++key, group);
                cardsOfOne[i]--;
                cardsOfOne[i + 1]--;
                cardsOfOne[i + 2]--;
            }
        }

        // 从大到小
        for (int i = 11; i < 19; i++)
        {
            if (cardsOfOne[i] == 1 && cardsOfOne[i + 1] == 1 && cardsOfOne[i + 2] == 1)
            {
                List<int> group = new List<int>();
                group.Add(i);
                group.Add(i + 1);
                group.Add(i + 2);
                returnkv.Add(++key, group);
                cardsOfOne[i]--;
                cardsOfOne[i + 1]--;
                cardsOfOne[i + 2]--;
            }
        }




        // 找下一队
        for (int i = 11; i < 21; i++)
        {

            // Example: [13]=2 and [3]=1 give the group [13,13,3], and both counts are then zeroed.
            if (cardsOfOne[i] == 2 && cardsOfOne[i - 10] == 1)
            {
                List<int> SmallNextTo = new List<int>();
                SmallNextTo.Add(i);
                SmallNextTo.Add(i);
                SmallNextTo.Add(i - 10);
                returnkv.Add(++key, SmallNextTo);
                cardsOfOne[i] = 0;
                cardsOfOne[i - 10] = 0;
            }
        }

        // 找大下一队
        for (int i = 1; i < 11; i++)
        {

            if (cardsOfOne[i] == 2 && cardsOfOne[i + 10] == 1)
            {
                List<int> SmallNextTo = new List<int>();
                SmallNextTo.Add(i);
                SmallNextTo.Add(i);
                SmallNextTo.Add(i + 10);
                returnkv.Add(++key, SmallNextTo);
                cardsOfOne[i] = 0;
                cardsOfOne[i + 10] = 0;
            }
        }

        // 找对

        for (int i = 0; i < cardsOfOne.Length; i++)
        {
            // Includes slot 0, so a value of 0 is grouped like any other.
            if (cardsOfOne[i] == 2)
            {
                List<int> pair = new List<int>();
                pair.Add(i);
                pair.Add(i);
                returnkv.Add(++key, pair);
                cardsOfOne[i] = 0;
            }
        }





        // 3张一组

        List<int> group3 = new List<int>();

        // The leftover singles are taken in ascending order, three at a time; a final group of one
        // or two is added when the scan reaches the last index.
        for (int i = 0; i < cardsOfOne.Length; i++)
        {
            if (cardsOfOne[i] == 1)
            {
                group3.Add(i);
                if (group3.Count == 3)
                {
                    List<int> temp = new List<int>();
                    for (int j = 0; j < group3.Count; j++)
                    {
                        temp.Add(group3[j]);
                    }
                    returnkv.Add(++key, temp);
                    group3.Clear();
                }
            }
            if (i == cardsOfOne.Length - 1 && group3.Count > 0)
            {
                returnkv.Add(++key, group3);
            }
        }



        return returnkv;
    }
    
    /// <summary>
    /// paras[99] holds the drawn card. The card is animated from the pile to the owner's out slot,
    /// and the hand update happens in the coroutine.
    /// </summary>
    public void FirstCard(Dictionary<byte, object> paras) {
        // zhuang始终提示底牌到手
        Paidun.LeftCards--;
        GameObject prefab = CreatShowCard((int)paras[99]);
        prefab.GetComponent<PHZShowCard>().Move(transform.FindChild("desk/dun"), transform.FindChild("players/" + FPFPlayers.desk.owner + "/out"), 1.0f, true, "mo");
        StartCoroutine(FirstCardEnterHand(prefab, FPFPlayers.desk.owner, (int)paras[99]));
    }
     
    IEnumerator FirstCardEnterHand(GameObject first,int seat,int c)
    {
        // The hand data is updated at once (for the local seat, or for any seat during video
        // playback), before the 1.5 second wait.
        if (seat == FPFPlayers.desk.yourSeat)
        {
            FPFPlayers.GetPlayer(FPFPlayers.desk.yourSeat).handCards.Add(c);
        }else if (FPFVideo.VideoOn) {
            FPFPlayers.GetPlayer(seat).handCards.Add(c);
        }
        yield return new WaitForSeconds(1.5f);

        // For the local seat, the card moves into the hand, and half a second later SendCards
        // rebuilds the whole hand. Because handCards is no longer empty, SendCards keeps the list
        // and sorts it in place.
        if (seat == FPFPlayers.desk.yourSeat)
        {
            first.GetComponent<PHZShowCard>().Move(null, MyCards, 1.0f, false, "in");

            yield return new WaitForSeconds(0.5f);

            SendCards(FPFPlayers.Me.handCards);
        }
        else {
            first.GetComponent<PHZShowCard>().Move(null, transform.FindChild("players/" + seat + "/box"), 1.0f, false, "in");
        }
    }

    /// <summary>
    /// Clones the inactive "showcard" template into "outs". This needs Core.windows["FPF"] to hold
    /// the live table window.
    /// </summary>
    public static GameObject CreatShowCard(int card)
    {
        GameObject prefab = Instantiate(Core.windows["FPF"].transform.FindChild("showcard").gameObject);
        prefab.GetComponent<PHZShowCard>().card = card;
        prefab.transform.SetParent(Core.windows["FPF"].transform.FindChild("outs"), false);
        prefab.SetActive(true);
        return prefab;
    }

    public static GameObject CreatFPFWord(MyClasses.FPFWord word)
    {
        GameObject prefab = Instantiate(Core.windows["FPF"].transform.FindChild("word").gameObject);
        prefab.GetComponent<PHZWord>().word = word;
        prefab.transform.SetParent(Core.windows["FPF"].transform, false);
        prefab.SetActive(true);
        return prefab;
    }

    /// <summary>
    /// If the card being dragged is this card, the drag is cancelled. Otherwise the first visible
    /// slot in an active column that holds this card is cleared. Only one copy is removed, and
    /// either way MyCards then receives "ZhengLi".
    /// </summary>
    public static void TakeOneCard(int card)
    {
        Transform MyHand = Core.windows["FPF"].transform.FindChild("MyCards");
        if (PHZCard.draging != null && PHZCard.draging.activeInHierarchy && PHZDragingCard.card == card)
        {
            PHZCard.draging.GetComponent<PHZDragingCard>().Cancel();
            MyHand.SendMessage("ZhengLi");
        }
        else
        {
            for (int i = 0; i < MyHand.childCount; i++)
            {
                if (MyHand.GetChild(i).gameObject.activeInHierarchy && MyHand.GetChild(i).name == "case")
                {
                    for (int j = 0; j < 4; j++)
                    {
                        // Only slots that show a sprite are considered; a slot with no sprite is
                        // treated as empty.
                        if (MyHand.GetChild(i).GetChild(j).GetComponent<Image>().sprite != null && MyHand.GetChild(i).GetChild(j).GetComponent<PHZCard>().card == card)
                        {
                            MyHand.GetChild(i).GetChild(j).GetComponent<PHZCard>().Clean();
                            MyHand.SendMessage("ZhengLi");
                            return;
                        }
                    }
                }
            }
        }
       

    }

    public static GameObject CreatBadCard(int card)
    {
        GameObject prefab = Instantiate(Core.windows["FPF"].transform.FindChild("bad").gameObject);
        prefab.GetComponent<FPFBadCard>().card = card;
        prefab.transform.SetParent(Core.windows["FPF"].transform, false);
        prefab.SetActive(true);
        return prefab;
    }

    /// <summary>
    /// Plays the animation, and 2.5 seconds later opens the "FPFSUM" window.
    /// </summary>
    public void HuangZhuang()
    {
        transform.FindChild("huangzhuang").GetComponent<Animator>().Play("huangzhuang");
        StartCoroutine(delaySum());
    }

    IEnumerator delaySum()
    {
        yield return new WaitForSeconds(2.5f);
        Creat.Window("FPFSUM");
    }

    public void OpenInfo(GameObject obj)
    {
        // The clicked object's name must be a seat number; int.Parse throws FormatException
        // otherwise.
        int seat = int.Parse(obj.name);
        MyClasses.FPFPlayer player = FPFPlayers.GetPlayer(seat);
        Creat.Window("info").GetComponent<info>().SetWithGift(player.nickname, player.sex, player.headimgurl, player.fakeid.ToString(), player.ip,seat);
    }

    // 语音记录计时器
    bool RecordSwitch;
    /// <summary>
    /// Grows only while RecordSwitch is set, and measures how long the record button has been held.
    /// </summary>
    float recordtime;

    // Update is called once per frame
    void Update()
    {
        if (RecordSwitch)
        {
            recordtime += Time.deltaTime;
        }
    }

    // 保存当前声音设置
    float remenberfront;
    float remenberback;

    /// <summary>
    /// Needs at least one microphone, because devices[0] is read directly. A recording already
    /// running is stopped before the new one starts.
    /// </summary>
    public void Record()
    {
        if (Microphone.IsRecording(Microphone.devices[0]))
        {
            Core.core.GetComponent<Record>().Stop();
        }

        // Both volumes are saved before muting, so that EndRecord can restore them.
        remenberfront = Core.core.GetComponent<AudioSource>().volume;
        remenberback = Camera.main.GetComponent<AudioSource>().volume;

        Core.core.GetComponent<AudioSource>().volume = 0.0f;
        Camera.main.GetComponent<AudioSource>().volume = 0.0f;
        
        Core.core.GetComponent<Record>().StartRecord();

        recordtime = 0.0f;
        RecordSwitch = true;
    }

    public void EndRecord()
    {
        RecordSwitch = false;
        if (Microphone.IsRecording(Microphone.devices[0]))
        {
            // A recording shorter than 0.8 seconds is discarded and the user sees a hint instead.
            if (recordtime >= 0.8f)
            {
                Core.core.GetComponent<Record>().EndRecord();
            }
            else
            {
                Core.core.GetComponent<Record>().Stop();
                Creat.Hint("说话时间太短");
            }
        }

        // The volumes are restored even if no recording was running.
        Core.core.GetComponent<AudioSource>().volume = remenberfront;
        Camera.main.GetComponent<AudioSource>().volume = remenberback;
    }

    /// <summary>
    /// The volumes stay as Record set them; only EndRecord restores them.
    /// </summary>
    public void CancleRecord()
    {
        if (Microphone.IsRecording(Microphone.devices[0]))
        {
            RecordSwitch = false;
            Core.core.GetComponent<Record>().Stop();
            Creat.Hint("已取消");
        }
    }
}
