/*
 * Replays a recorded hand. RePlay requests the record, and PlayBack installs its desk as
 * FPFPlayers.desk, chooses the viewing seat and opens the table with the video controls. Update
 * then steps through the events while not paused, waiting each event's nexttime scaled by speed.
 * Excute turns each event into the parameter dictionary the live handlers read and sends it to
 * CallBack, so a replay runs through the same handlers as a live game.
 */
using System.Collections.Generic;
using UnityEngine;
using MyClasses;
using UnityEngine.UI;
public class FPFVideo : MonoBehaviour
{
    public GameObject[] hide;
    public static bool VideoOn = false;
    public Button c_play;
    public Button c_pause;
    public Button c_speedup;
    public Button c_speeddown;
    public Button c_replay;
    public Button c_quit;
    public static FPFVideos fpfvideos=null;
    public static int ID;
    public static int watchseat;
    /// <summary>
    /// Index of the last event run; starting at -1 makes the first step run event 0.
    /// </summary>
    int index = -1;
    public float speed = 1;
    /// <summary>
    /// Seconds left before the next event; the first event runs after one second.
    /// </summary>
    float nexttime = 1f;


    void Start()
    {
        for (int i = 0; i < hide.Length; i++)
        {
            hide[i].SetActive(false);
        }
       transform.parent.FindChild("players").GetChild(1).GetComponent<RectTransform>().anchoredPosition =new Vector2(0,-40);
        transform.parent.FindChild("players").GetChild(2).GetComponent<RectTransform>().anchoredPosition = new Vector2(0, -40);
    }

    void Update()
    {
        // In debug builds, Tab cycles the viewing seat 0, 1, 2 and reloads the replay from that
        // seat.
        if (Core.core.debug&&Input.GetKeyDown(KeyCode.Tab))
        {
            watchseat++;
            if (watchseat == 3) watchseat = 0;
            RePlay();
        }
        if (!VideoOn) return;
        // A visible play button means playback is paused.
        if (c_play.gameObject.activeInHierarchy) return;

        if (nexttime > 0)
        {
            // Dividing by speed makes lower values faster: at 0.4, a 1 s gap passes in 0.4 s.
            nexttime -= Time.deltaTime/ speed;
            return;
        }
        else
        {
            index++;
            // Past the last event, index keeps growing and nothing more runs.
            if (index < fpfvideos.videos.Count)
            {
                nexttime = fpfvideos.videos[index].nexttime;
                Excute(fpfvideos.videos[index]);
            }
            else
            {
                return;
            }
        }
    }

    /// <summary>
    /// Maps event codes 8 to 22 onto handler names, putting v4, v5 or v7 under the keys each
    /// handler reads; codes not listed do nothing.
    /// </summary>
    void Excute(Video video)
    {
        Dictionary<byte, object> paras = new Dictionary<byte, object>();
        switch (video.eventcode)
        {
            case 8:
                paras.Add(99, video.v4);
                paras.Add(115, video.v5);
                CallBack.instance.SendMessage("FPFFirstCard", paras);
                break;
            case 9:
                paras.Add(115, video.v4);
                CallBack.instance.SendMessage("FPFOutTurn", paras);
                break;
            case 10:
                paras.Add(115, video.v4);
                paras.Add(119, video.v7);
                CallBack.instance.SendMessage("FPFTi", paras);
                break;
            case 11:
                paras.Add(115, video.v4);
                paras.Add(99, video.v5);
                CallBack.instance.SendMessage("OutFPFCard", paras);
                break;
            case 12:
                paras.Add(115, video.v4);
                paras.Add(99, video.v5);
                CallBack.instance.SendMessage("GetFPFCard", paras);
                break;
            case 13:
                paras.Add(115, video.v4);
                paras.Add(119, video.v7);
                CallBack.instance.SendMessage("FPFWei", paras);
                break;
            case 14:
                paras.Add(115, video.v4);
                CallBack.instance.SendMessage("FPFHu", paras);
                break;
            case 15:
                paras.Add(115, video.v4);
                paras.Add(119, video.v7);
                CallBack.instance.SendMessage("FPFPao", paras);
                break;
            case 16:
                paras.Add(115, video.v4);
                paras.Add(119, video.v7);
                CallBack.instance.SendMessage("FPFPeng", paras);
                break;
            case 17:
                paras.Add(115, video.v4);
                paras.Add(119, video.v7);
                CallBack.instance.SendMessage("FPFChi", paras);
                break;
            case 18:
                paras.Add(115, video.v4);
                paras.Add(98, video.v7);
                CallBack.instance.SendMessage("GetFPFHuPengChiBoard", paras);
                break;
            case 19:
                paras.Add(115, video.v4);
                paras.Add(99, video.v5);
                CallBack.instance.SendMessage("FPFBadCard", paras);
                break;
            case 20:
                paras.Add(114, video.v7);
                CallBack.instance.SendMessage("FPFHuangZhuang", paras);
                break;
            case 21:
                paras.Add(115, video.v4);
                CallBack.instance.SendMessage("ActionTurn", paras);
                break;
            case 22:
                paras.Add(114, video.v7);
                CallBack.instance.SendMessage("FPFResult", paras);
                break;
        }
    }




    public void Close()
    {
        VideoOn = false;
        if (Core.windows["FPF"]) Destroy(Core.windows["FPF"]);
        Creat.Main("lobby");
        Creat.Window("Records");
    }

    public void Play()
    {
        c_play.gameObject.SetActive(false);
        c_pause.gameObject.SetActive(true);
    }
    public void Pause()
    {
        c_play.gameObject.SetActive(true);
        c_pause.gameObject.SetActive(false);
    }
    /// <summary>
    /// Lowers the delay factor by 0.3 while it is above 0.4, so 1 goes to 0.7 and then 0.4, where
    /// this button disables. SpeedDown mirrors this up to 1.6.
    /// </summary>
    public void SpeedUp()
    {
        if (speed > 0.4f) speed -= 0.3f;
        c_speeddown.interactable = true;
        if (speed <= 0.5f) c_speedup.interactable = false;
    }
    public void SpeedDown()
    {
        if (speed < 1.6f) speed += 0.3f;
        c_speedup.interactable = true;
        if (speed >= 1.5f) c_speeddown.interactable = false;
    }

    /// <summary>
    /// Replay stays disabled until the reply arrives; PlayBack re-enables it only on error.
    /// </summary>
    public void RePlay()
    {
        c_replay.interactable = false;
        Core.joy1.PlayBack(ID, gameObject, "PlayBack");
    }

    /// <summary>
    /// Reads the record from key 118 and sets yourSeat to watchseat in debug builds, or otherwise
    /// to the seat whose id matches the logged-in user; the loop reads three players. VideoOn is
    /// set before the table is created, so seating code that checks it sees replay mode.
    /// </summary>
    void PlayBack(Dictionary<byte, object> paras)
    {
        if (Core.HasError(paras)) { c_replay.interactable = true; return; }
        if (Core.windows["lobby"]) Destroy(Core.windows["lobby"]);
        fpfvideos = Core.joy1.DeSerialize<FPFVideos>(paras[118]);
        FPFPlayers.desk = fpfvideos.desk;
        if (Core.core.debug)
        {
            FPFPlayers.desk.yourSeat = watchseat;
        }
        else
        {
            for (int i = 0; i < 3; i++)
            {
                if(FPFPlayers.desk.players[i].id==Core.joy1.user.id)
                {
                    FPFPlayers.desk.yourSeat = FPFPlayers.desk.players[i].seat;
                }
            }
        }
        VideoOn = true;
        Creat.Main("FPF").transform.FindChild("video").gameObject.SetActive(true);
    }
}
