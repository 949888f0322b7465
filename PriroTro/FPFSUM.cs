/*
 * Result screen after a hand. Start shows the child panel named by result.start, and Continue
 * switches panels or leaves, depending on the pressed button (who) and result.end. Panel swaps
 * wait 0.75 s for an animation. Re-entering the table goes through EnterDesk, and its reply
 * reaches EnterFPFDesk, which hands it to CallBack only without an error.
 */
using UnityEngine;
using System.Collections;
using MyClasses;
using UnityEngine.UI;
using System.Collections.Generic;
public class FPFSUM : MonoBehaviour
{
    public static FPFResult result;

    void Start()
    {
        transform.FindChild(result.start + "").gameObject.SetActive(true);
    }

    public void ShareScreen()
    {
        Core.core.ShareScreenShot();
    }

    void Update()
    {

    }

    /// <summary>
    /// In replay any button goes back to the records list. Each branch stops coroutines first so
    /// that repeated presses do not stack delayed actions. For who 1, end 1 re-enters the table;
    /// otherwise panel 1 gives way to panel 2 when desk.round is above 1, else to panel 3. For who
    /// 2, end 2 re-enters and end 3 opens panel 3.
    /// </summary>
    public void Continue(int who)
    {
        if (FPFVideo.VideoOn)
        {
            FPFVideo.VideoOn = false;
            if (Core.windows["FPF"]) Destroy(Core.windows["FPF"]);
            Creat.Main("lobby");
            Creat.Window("Records");
            Destroy(gameObject);
            return;
        }
        if (who == 1)
        {
            if (result.end == 1)
            {
                StopAllCoroutines();
                transform.GetChild(0).GetComponent<Animator>().Play("middlecount");
                StartCoroutine(DelayEnterDesk());
            }
            else if (FPFPlayers.desk.round > 1)
            {
                StopAllCoroutines();
                transform.GetChild(0).GetComponent<Animator>().Play("middlecount");
                StartCoroutine(DelayOpenBoard(1, 2));
            }
            else
            {
                StopAllCoroutines();
                transform.GetChild(0).GetComponent<Animator>().Play("middlecount");
                StartCoroutine(DelayOpenBoard(1, 3));
            }
        }
        if (who == 2)
        {
            if (result.end == 2)
            {
                StopAllCoroutines();
                transform.GetChild(1).GetComponent<Animator>().Play("addcountleave");
                StartCoroutine(DelayEnterDesk());
            }
            if (result.end == 3)
            {
                StopAllCoroutines();
                transform.GetChild(0).GetComponent<Animator>().Play("middlecount");
                StartCoroutine(DelayOpenBoard(1, 3));
            }
        }
        if (who == 3)
        {
            Creat.Main("lobby");
            if (Core.windows["FPF"]) Destroy(Core.windows["FPF"]);
            Destroy(gameObject);
        }
    }

    IEnumerator DelayOpenBoard(int who, int to)
    {
        yield return new WaitForSeconds(0.75f);
        transform.FindChild(who + "").gameObject.SetActive(false);
        transform.FindChild(to + "").gameObject.SetActive(true);
    }

    IEnumerator DelayEnterDesk()
    {
        yield return new WaitForSeconds(0.75f);
        Core.joy1.EnterDesk(phzgame.FPF1, FPFPlayers.desk.id, gameObject, "EnterFPFDesk");
    }

    void EnterFPFDesk(Dictionary<byte, object> paras)
    {
        if (Core.HasError(paras)) return;
        Destroy(gameObject);
        CallBack.instance.SendMessage("EnterFPFDesk", paras);
    }

    public void OpenInfo(int seat)
    {
        MyClasses.FPFPlayer player = FPFPlayers.GetPlayer(seat);
        Creat.Window("info").GetComponent<info>().Set(player.nickname, player.sex, player.headimgurl, player.fakeid + "", player.ip,false);
    }
}
