/*
 * Shows a vote board for dissolving the room, built from the static board, which must be set
 * before this object starts. Start counts the agree and disagree votes and schedules its own
 * destruction two seconds later once either side has a majority. It then fills in the applicant,
 * the reason and one row per response, and Update counts the shown seconds down. Yes and No send
 * the local vote through Core.joy1, passing this object and the name of a callback method.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

public class BreakBoard : MonoBehaviour {
    /// <summary>
    /// Static, and read only in Start, so later changes to it are not shown on a board that is
    /// already open.
    /// </summary>
    public static MyClasses.BreakDeskBoard board;

    public Text countdown;
    int t;
    float countT;

    // Use this for initialization
    void Start () {
        Debug.Log(board.time);

        int agrees = 0;
        int Nagrees = 0;
        for (int i = 0; i < board.agrees.Count; i++)
        {
            if (board.agrees[i]) {
                agrees++;
            }
            else {
                Nagrees++;
            }
        }
        // Integer division sets the threshold: with 5 selecteds, half is 2, so 3 votes on one side
        // close the board. The majority is measured against selecteds.Count, not agrees.Count.
        if (agrees > board.selecteds.Count/2 || Nagrees > board.selecteds.Count/2)
        {
            StartCoroutine(waitdestroy());
        }

        // A negative time is clamped to 0, so Update never starts counting down; the int cast
        // below drops any fractional part.
        if (board.time < 0)
            board.time = 0;
        countdown.text = "(" + board.time + ")";
        t = (int)board.time;

        // Indexed by the local seat, so selecteds must hold an entry for yourSeat.
        bool selected = board.selecteds[FPFPlayers.desk.yourSeat];

        transform.FindChild("board/player").GetComponent<NickName>().nickname = "玩家 " + FPFPlayers.GetPlayer(board.seat).nickname + "申请解散房间";
        transform.FindChild("board/title").GetComponent<Text>().text = board.reason;

        transform.FindChild("board/noselect").gameObject.SetActive(!selected);
        transform.FindChild("board/selected").gameObject.SetActive(selected);

        // Child 0 is the row template and is kept; every earlier row from index 1 on is removed
        // before the rows are rebuilt.
        for (int i = 1; i < transform.FindChild("board/players").childCount; i++)
        {
            Destroy(transform.FindChild("board/players").GetChild(i).gameObject);
        }

        // Response i is labelled with the nickname of seat i, so responses are expected in seat
        // order.
        for (int i = 0; i < board.responses.Count; i++)
        {
            GameObject each = Instantiate(transform.FindChild("board/players").GetChild(0).gameObject);
            each.transform.SetParent(transform.FindChild("board/players"),false);
            each.GetComponent<NickName>().nickname = FPFPlayers.GetPlayer(i).nickname + " " + board.responses[i];
            each.SetActive(true);
        }
    }

    IEnumerator waitdestroy() {
        yield return new WaitForSeconds(2.0f);
        Destroy(gameObject);
    }

    void Update() {
        if (t > 0) {
            countT += Time.deltaTime;
            // countT is reset to 0 rather than reduced by 1, so the leftover fraction is dropped
            // and each tick lasts a little over a second.
            if (countT >= 1.0f) {
                t--;
                countdown.text = "(" + t + ")";
                countT = 0;
            }
        }
    }

    /// <summary>
    /// The last argument names the method that receives the reply; DismissFangPaoFaDesk is empty,
    /// so the reply changes nothing on this board.
    /// </summary>
    public void Yes()
    {
        Core.joy1.AgreeBreakDesk(true, gameObject, "DismissFangPaoFaDesk");
    }

    public void No()
    {
        Core.joy1.AgreeBreakDesk(false, gameObject, "DismissFangPaoFaDesk");
    }

    void DismissFangPaoFaDesk(Dictionary<byte, object> paras)
    {
    }
}
