/*
 * Lets the local player pick three-card groups built around a taken card, then sends that choice
 * to the server. Go copies the hand into a card pool and a per-value count table, adds the taken
 * card, and asks GetAllGroup for every legal triple that contains it; ShowSelecting draws these as
 * clickable rows. SelectOne moves a chosen triple out of the pool into Selectdgroups and, while
 * copies of the taken card remain, recomputes the candidates so that later picks use up those
 * copies. When none remain, Done calls OutChi, which packs the chosen groups into a request. Del
 * and Reset put cards back and rebuild the candidates, so allcards, cardsarry, eatcount, groups
 * and Selectdgroups always change together.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using MyClasses;
using System;
/// <summary>
/// Needs a sibling named action under its parent, a first child that is shown when candidates
/// exist, and the selecting, selected and tip references set in the inspector.
/// </summary>
public class FPFChi : MonoBehaviour
{
    /// <summary>
    /// Stays -1 until Go runs, then holds a card value from 1 to 20; 1..10 and 11..20 are two ranks
    /// that GetFan maps onto each other.
    /// </summary>
    int eatcard = -1;//吃的那张牌
    /// <summary>
    /// Working pool: the hand without any value held three or more times, plus the taken card; each
    /// chosen group removes one copy per card.
    /// </summary>
    List<int> allcards = new List<int>();//自己手里的所有牌

    /// <summary>
    /// Copies of the taken card that are not yet in a group, counting the taken card itself;
    /// selection ends when this reaches zero. Example: the hand holds one 5 and a 5 is taken, so it
    /// starts at 2.
    /// </summary>
    int eatcount;// 加上吃的牌后，剩余的一共多少张
     /// <summary>
     /// Indexed by card value, so 21 slots cover 1..20 and slot 0 is unused; it must match allcards
     /// copy for copy.
     /// </summary>
     int[] cardsarry = new int[21];//根据 cardvalue 排序自己手里的每种牌 有几张
    //使用中的组合
    List<int[]> groups = new List<int[]>();
    //备用组合
     List<int[]> Selectdgroups = new List<int[]>();
     /// <summary>
     /// Container with the row template at child 0, a child named cancle, and one generated row per
     /// candidate.
     /// </summary>
     public GameObject selecting;//选中牌
     /// <summary>
     /// Container whose first four children are templates; generated rows are added after them.
     /// </summary>
     public GameObject selected; //选中比牌
     public Text tip;

    //选中牌
    GameObject theselectone;
    /// <summary>
    /// World position of the clicked row, put back after reparenting because SetParent is called
    /// with worldPositionStays false.
    /// </summary>
    Vector3 theonepos;



     void Start()
    {

    }

     /// <summary>
     /// Entry point that takes the card value as text; int.Parse throws on anything that is not a
     /// number.
     /// </summary>
     public void Test(string c)
     {
         Go(int.Parse(c));
     }
     void Update()
     {
     }

     /// <summary>
     /// 开始吃
     /// </summary>
     /// <param name="eatcard"></param>
     public void Go(int eatcard)
     {
         // Hides the sibling action buttons while picking; Cancle turns them back on.
         transform.parent.FindChild("action").gameObject.SetActive(false);
         tip.text = "请选择要 <color=yellow>吃</color> 的牌";
         Selectdgroups.Clear();
         groups.Clear();
         this.eatcard = eatcard;

         // Pool and counts are rebuilt from the hand on each call, so state left by an earlier or
         // cancelled pick does not carry over.
         allcards = new List<int>();
         cardsarry = new int[21];
         for (int i = 0; i < FPFPlayers.Me.handCards.Count; i++)
         {
             allcards.Add(FPFPlayers.Me.handCards[i]);
             cardsarry[FPFPlayers.Me.handCards[i]]++;
         }
         // Values held three or more times are removed from both the pool and the counts, so they
         // never appear in any group; the scan starts at 1 because slot 0 is never a card.
         for (int i = 1; i < cardsarry.Length; i++)
         {
             if (cardsarry[i] > 2)
             {
                 cardsarry[i] = 0;
                 allcards.RemoveAll(c => c == i);
             }
         }
         // The taken card is added after the filter, so if the hand held three of that value the
         // count here ends at 1, not 4.
         allcards.Add(eatcard);
         cardsarry[eatcard]++;
         // Example: taken 7 with one 7 in hand gives eatcount 2; with none in hand it gives 1.
         eatcount = cardsarry[eatcard];
         GetAllGroup();
         // With no candidate, the panel stays hidden and nothing is drawn.
         if (groups.Count > 0)
         {
             transform.GetChild(0).gameObject.SetActive(true);
             ShowSelecting();
         }
     }

     /// <summary>
     /// 出牌
     /// </summary>
     public void OutChi()
     {
         // Each chosen triple becomes one word, in selection order. mark is the index of the taken
         // value in the triple; if the value appears twice, the later index wins, e.g. [5,5,15]
         // for taken 5 gives mark 1.
         FPFChiWords wwd = new FPFChiWords();
         wwd.words = new List<FPFWord>();
         foreach (var item in Selectdgroups)
         {
             Debug.Log("OutChi:"+item.Length);
             FPFWord wd = new FPFWord();
             wd.cards = new List<int>();
             for (int i = 0; i < 3; i++)
             {
                 wd.cards.Add(item[i]);
                 if (item[i] == eatcard)
                     wd.mark = i;
             }
             wwd.words .Add( wd);
         }

         // The reply goes by name to ChiBack on this GameObject; the action board is disabled
         // right after sending.
         Core.joy1.FPFChi(wwd,gameObject,"ChiBack");
         FPFActions.Disable();
     }

      /// <summary>
      /// Only error replies are acted on: they re-enable the board stored in FPFActions.board so
      /// the player can act again.
      /// </summary>
      void ChiBack(Dictionary<byte, object> paras)
      {
          if (Core.HasError(paras))
          {
              FPFActions.EnableBoard(FPFActions.board);
              return;
          }
      }
     /// <summary>
     /// 比吃完了
     /// </summary>
     void Done()
     {
         // Reached from SelectOne once every copy of the taken card has a group.
         OutChi();
     }

     //取消吃牌
     public void Cancle()
     {
         // Undoes Go's panel toggling only; the pool and selections stay as they are until the
         // next Go call rebuilds them.
         transform.parent.FindChild("action").gameObject.SetActive(true);
         transform.GetChild(0).gameObject.SetActive(false);
         selected.SetActive(false);
         selecting.SetActive(false);
     }
     /// <summary>
     /// 当前可选组合列表  listingshow[0]~listingshow[i] 
     /// 每组为3张牌加未选中标记 3张牌取自allcards  
     /// </summary>
     void ShowSelecting()
     {
         selecting.SetActive(groups.Count > 0);
         // Clears rows from the last render but keeps the template at child 0 and the cancle
         // child; Destroy takes effect at the end of the frame, so childCount and the indices stay
         // stable during the loop.
         for (int i = 1; i < selecting.transform.childCount; i++)
         {
             if (selecting.transform.GetChild(i).name != "cancle")
                 Destroy(selecting.transform.GetChild(i).gameObject);
         }

         for (int i = 0; i < groups.Count; i++)
         {
             GameObject obj = Instantiate(selecting.transform.GetChild(0).gameObject);
             // The row name is its index into groups, and SelectOne parses it back, so groups must
             // not change between this render and the click.
             obj.name = i.ToString();
             for (int j = 0; j < 3; j++)
             {
                 obj.transform.FindChild(j.ToString()).GetComponent<Image>().sprite = Core.core.PHZSmallCards[groups[i][j]];
                 // Copies of the taken card are drawn slightly transparent to mark them.
                 if (groups[i][j] == eatcard)
                     obj.transform.FindChild(j.ToString()).GetComponent<Image>().color = new Color(1, 1, 1, 0.8f);
             }
             obj.transform.SetParent(selecting.transform, false);
             obj.SetActive(true);
         }
         // Keeps the cancel entry after the generated rows.
         selecting.transform.FindChild("cancle").SetAsLastSibling() ;
     }

     public void SelectOne(GameObject obj)
     {
         try
         {

             // Stored so that ShowSelected can fly this row to its new slot.
             theselectone = obj;

             theonepos = obj.transform.position;

             // Moves the row into the bichi container of the FPF window so it leaves the selecting
             // list, then restores the saved world position.
             theselectone.transform.SetParent(Core.windows["FPF"].transform.FindChild("bichi"), false);
             theselectone.transform.position = theonepos;
             int key = int.Parse(obj.name);
             int[] Selectedgroups = new int[3];
             // For each card, one matching copy is removed from the pool and the counts, and
             // eatcount drops for each copy of the taken value. Example: picking [5,5,15] with
             // eatcount 2 brings it to 0.
             for (int i = 0; i < 3; i++)
             {
                 int cv = groups[key][i];
                 Selectedgroups[i] = cv;
                 for (int j = 0; j < allcards.Count; j++)
                 {
                     if (cv == allcards[j])
                     {
                         allcards.RemoveAt(j);
                         break;
                     }
                 }
                 cardsarry[cv]--;
                 if (cv == eatcard)
                     eatcount--;
             }
             selecting.SetActive(false);//隐藏起来
             Selectdgroups.Add(Selectedgroups);
             ShowSelected();
             // While copies remain, the next candidates must use them. If there are none, a hint
             // names the card through getcardname, and the player has to Del or Reset a group.
             if (eatcount > 0)
             {
                 GetAllGroup();
                 if (groups.Count == 0)
                     Creat.Hint("手里还有 " + getcardname() + "，必须将所有 " + getcardname() + " 比下去。");
                 else
                     ShowSelecting();
             }
             // Every copy is placed, so the choice is sent at once.
             if (eatcount == 0)
                 Done();
         }
         catch (Exception ee)
         {
             // On any failure the error is logged and the client asks to re-enter the current
             // desk, with the reply going to EnterFPFDesk on CallBack.instance.
             Core.core.Log(ee.Message+"---"+ee.StackTrace);
             Core.joy1.EnterDesk(phzgame.FPF1, FPFPlayers.desk.id, CallBack.instance.gameObject, "EnterFPFDesk");
         }
     }
     //选中的比牌 
     //选中的所有组合
     void ShowSelected()
     {
         selected.SetActive(Selectdgroups.Count > 0);
         // Before any selection the prompt asks for 吃; once a group is chosen it asks for 比.
         if (Selectdgroups.Count == 0)
             tip.text = "请选择要 <color=yellow>吃</color> 的牌";
         else
             tip.text = "请选择要 <color=yellow>比</color> 的牌";
         // Children 0 to 3 are templates; every row generated earlier is destroyed before the
         // redraw.
         for (int i = 4; i < selected.transform.childCount; i++)
         {
             Destroy(selected.transform.GetChild(i).gameObject);
         }

         for (int i = 0; i < Selectdgroups.Count; i++)
         {
             GameObject obj = Instantiate(selected.transform.GetChild(0).gameObject);
             obj.name = i.ToString();
             for (int j = 0; j < 3; j++)
             {
                 obj.transform.FindChild(j.ToString()).GetComponent<Image>().sprite = Core.core.PHZSmallCards[Selectdgroups[i][j]];

                 // When there is more than one group, the first row is drawn plain white and
                 // followed by a copy of template child 2, which sets it apart from the later
                 // rows.
                 if (i == 0 && Selectdgroups.Count > 1)
                     obj.transform.FindChild(j.ToString()).GetComponent<Image>().color = Color.white;
             }

             obj.transform.SetParent(selected.transform, false);
             obj.SetActive(true);
             if (i == 0 && Selectdgroups.Count > 1)
             {
                 GameObject xiegang = Instantiate(selected.transform.GetChild(2).gameObject);
                 xiegang.transform.SetParent(selected.transform, false);
                 xiegang.SetActive(true);
             }
             // A copy of template child 3 goes after the last row.
             if (i == Selectdgroups.Count - 1)
             {
                 GameObject deng = Instantiate(selected.transform.GetChild(3).gameObject);
                 deng.transform.SetParent(selected.transform, false);
                 deng.SetActive(true);
             }
             // Only the newest row is a fly target, and only when a row was clicked. Unity's
             // object truth test also treats a destroyed row as absent.
             if (i == Selectdgroups.Count - 1 && theselectone)
                 StartCoroutine(waitfly(obj.transform));
         }



     }
     IEnumerator waitfly(Transform target)
     {
         // Waits for the end of the frame so the newly parented target has its layout position
         // before Flyto reads it.
         yield return new WaitForEndOfFrame();
         theselectone.GetComponent<bichicards>().Flyto(target.transform);
     }

     public void Del(GameObject obj)
     {
         if (Selectdgroups.Count > 0)
         {
             // obj.name is the index that ShowSelected gave this row.
             int key = int.Parse(obj.name);
             // Reverses SelectOne for this group: each card goes back to the pool and the counts,
             // and eatcount rises for each copy of the taken value. Example: removing [4,5,6] when
             // eatcount is 0 makes it 1.
             for (int i = 0; i < 3; i++)
             {
                 int cv = Selectdgroups[key][i];
                 allcards.Add(cv);
                 cardsarry[cv]++;
                 if (cv == eatcard)
                     eatcount++;
             }
             // Later groups shift down one index; ShowSelected renames their rows to match.
             Selectdgroups.RemoveAt(key);
             Destroy(obj);
             if (Selectdgroups.Count == 0)
             {
                 selected.SetActive(false);
             }
             ShowSelected();

             // Candidates are rebuilt from the restored counts.
             GetAllGroup();
             ShowSelecting();
         }
     }




     /// <summary>
     /// 展示所有匹配方式
     /// </summary>
     void GetAllGroup()
     {
         // A new list on each call, so removebadgroup can shrink it freely.
         groups = new List<int[]>();//需要有删除功能
         // 构成 十一 十二 
         if (eatcard - 1 > 0 && eatcard + 1 < 11 && cardsarry[eatcard - 1] > 0 && cardsarry[eatcard + 1] > 0)
         {
             // Taken card in the middle of a run within 1..10, so only values 2 to 9 qualify.
             // Example: taken 5 with a 4 and a 6 in hand gives [4,5,6].
             int[] array = new int[3];
             array[0] = eatcard - 1;
             array[1] = eatcard;
             array[2] = eatcard + 1;
             groups.Add(array);
         }

         // 构成 十四 十五 
         if (eatcard - 1 > 10 && eatcard + 1 < 21 && cardsarry[eatcard - 1] > 0 && cardsarry[eatcard + 1] > 0)
         {
             // The same middle-of-run case within 11..20, for taken values 12 to 19.
             int[] array = new int[3];
             array[0] = eatcard - 1;
             array[1] = eatcard;
             array[2] = eatcard + 1;
             groups.Add(array);
         }



         // 构成 二 三
         if (eatcard + 2 <= 10 && cardsarry[eatcard + 1] > 0 && cardsarry[eatcard + 2] > 0)
         {
             // Run that starts at the taken card within 1..10, so the taken value is at most 8;
             // taken 5 with 6 and 7 gives [5,6,7].
             int[] array = new int[3];
             array[0] = eatcard;
             array[1] = eatcard + 1;
             array[2] = eatcard + 2;
             groups.Add(array);
         }

         // 构成 七 八
         if (eatcard + 2 >= 13 && eatcard + 2 <= 20 && cardsarry[eatcard + 1] > 0 && cardsarry[eatcard + 2] > 0)
         {
             // Run that starts at the taken card within 11..20, for taken values 11 to 18.
             int[] array = new int[3];
             array[0] = eatcard;
             array[1] = eatcard + 1;
             array[2] = eatcard + 2;
             groups.Add(array);
         }
         //构成 三 四
         if (eatcard - 2 >= 1 && eatcard <= 10 && cardsarry[eatcard - 1] > 0 && cardsarry[eatcard - 2] > 0)
         {
             // Run that ends at the taken card within 1..10, for taken values 3 to 10.
             int[] array = new int[3];
             array[0] = eatcard - 2;
             array[1] = eatcard - 1;
             array[2] = eatcard;
             groups.Add(array);
         }

         // 构成 十七 十八
         if (eatcard - 2 >= 11 && cardsarry[eatcard - 1] > 0 && cardsarry[eatcard - 2] > 0)
         {
             // Run that ends at the taken card within 11..20, for taken values 13 to 20.
             int[] array = new int[3];
             array[0] = eatcard - 2;
             array[1] = eatcard - 1;
             array[2] = eatcard;
             groups.Add(array);
         }



         // 构成 二 七 十
         if (eatcard == 2 && cardsarry[7] > 0 && cardsarry[10] > 0)
         {
             // The fixed 2-7-10 triple, stored in ascending order whichever of the three is taken;
             // the other two must both be held.
             int[] array = new int[3];
             array[0] = 2;
             array[1] = 7;
             array[2] = 10;
             groups.Add(array);
         }

         // 构成 十二 十七 二十 
         if (eatcard == 12 && cardsarry[17] > 0 && cardsarry[20] > 0)
         {
             // The same fixed triple in the other rank, 12-17-20.
             int[] array = new int[3];
             array[0] = 12;
             array[1] = 17;
             array[2] = 20;
             groups.Add(array);
         }

         // 构成 七 二 十 
         if (eatcard == 7 && cardsarry[2] > 0 && cardsarry[10] > 0)
         {
             // At most one of the six fixed-triple checks can match a given taken value.
             int[] array = new int[3];
             array[0] = 2;
             array[1] = 7;
             array[2] = 10;
             groups.Add(array);
         }

         // 构成 十七 十二 二十 
         if (eatcard == 17 && cardsarry[12] > 0 && cardsarry[20] > 0)
         {
             int[] array = new int[3];
             array[0] = 12;
             array[1] = 17;
             array[2] = 20;
             groups.Add(array);
         }

         // 构成 十  二 七
         if (eatcard == 10 && cardsarry[2] > 0 && cardsarry[7] > 0)
         {
             int[] array = new int[3];
             array[0] = 2;
             array[1] = 7;
             array[2] = 10;
             groups.Add(array);
         }

         // 构成 二十 十二 十七 
         if (eatcard == 20 && cardsarry[12] > 0 && cardsarry[17] > 0)
         {
             int[] array = new int[3];
             array[0] = 12;
             array[1] = 17;
             array[2] = 20;
             groups.Add(array);
         }

         // 构成 当吃四 当吃七
         int fan = GetFan(eatcard);
         // fan is the same number in the other rank, e.g. 5 and 15. The taken card plus exactly
         // two of fan makes a triple; sorting gives ascending order, so taken 15 with two 5s gives
         // [5,5,15].
         if (cardsarry[fan] == 2)
         {
             List<int> templist = new List<int>();
             templist.Add(eatcard);
             templist.Add(fan);
             templist.Add(fan);
             templist.Sort();
             groups.Add(templist.ToArray());
         }

         // 构成 当二 当三
         if (cardsarry[eatcard] >= 2 && cardsarry[fan] > 0)
         {
             // The count includes the taken card, so one more copy in hand plus one fan is enough:
             // taken 5, another 5 and a 15 give [5,5,15].
             List<int> templist = new List<int>();
             templist.Add(eatcard);
             templist.Add(eatcard);

             templist.Add(fan);
             templist.Sort();
             groups.Add(templist.ToArray());
         }

         //remove bad cards
         removebadgroup();
     }
     /// <summary>
     /// Uses the same rules as GetAllGroup but only counts the triples found. removebadgroup calls
     /// it with a candidate's cards taken out, so any rule changed in one and not the other changes
     /// which candidates survive.
     /// </summary>
     int GetTestGroup()
     {
         List<int[]> testgroup = new List<int[]>();
         // 构成 十一 十二 
         if (eatcard - 1 > 0 && eatcard + 1 < 11 && cardsarry[eatcard - 1] > 0 && cardsarry[eatcard + 1] > 0)
         {
             int[] array = new int[3];
             array[0] = eatcard - 1;
             array[1] = eatcard;
             array[2] = eatcard + 1;
             testgroup.Add(array);
         }

         // 构成 十四 十五 
         if (eatcard - 1 > 10 && eatcard + 1 < 21 && cardsarry[eatcard - 1] > 0 && cardsarry[eatcard + 1] > 0)
         {
             int[] array = new int[3];
             array[0] = eatcard - 1;
             array[1] = eatcard;
             array[2] = eatcard + 1;
             testgroup.Add(array);
         }



         // 构成 二 三
         if (eatcard + 2 <= 10 && cardsarry[eatcard + 1] > 0 && cardsarry[eatcard + 2] > 0)
         {
             int[] array = new int[3];
             array[0] = eatcard;
             array[1] = eatcard + 1;
             array[2] = eatcard + 2;
             testgroup.Add(array);
         }

         // 构成 七 八
         if (eatcard + 2 >= 13 && eatcard + 2 <= 20 && cardsarry[eatcard + 1] > 0 && cardsarry[eatcard + 2] > 0)
         {
             int[] array = new int[3];
             array[0] = eatcard;
             array[1] = eatcard + 1;
             array[2] = eatcard + 2;
             testgroup.Add(array);
         }
         //构成 三 四
         if (eatcard - 2 >= 1 && eatcard <= 10 && cardsarry[eatcard - 1] > 0 && cardsarry[eatcard - 2] > 0)
         {
             int[] array = new int[3];
             array[0] = eatcard - 2;
             array[1] = eatcard - 1;
             array[2] = eatcard;
             testgroup.Add(array);
         }

         // 构成 十七 十八
         if (eatcard - 2 >= 11 && cardsarry[eatcard - 1] > 0 && cardsarry[eatcard - 2] > 0)
         {
             int[] array = new int[3];
             array[0] = eatcard - 2;
             array[1] = eatcard - 1;
             array[2] = eatcard;
             testgroup.Add(array);
         }



         // 构成 二 七 十
         if (eatcard == 2 && cardsarry[7] > 0 && cardsarry[10] > 0)
         {
             int[] array = new int[3];
             array[0] = 2;
             array[1] = 7;
             array[2] = 10;
             testgroup.Add(array);
         }

         // 构成 十二 十七 二十 
         if (eatcard == 12 && cardsarry[17] > 0 && cardsarry[20] > 0)
         {
             int[] array = new int[3];
             array[0] = 12;
             array[1] = 17;
             array[2] = 20;
             testgroup.Add(array);
         }

         // 构成 七 二 十 
         if (eatcard == 7 && cardsarry[2] > 0 && cardsarry[10] > 0)
         {
             int[] array = new int[3];
             array[0] = 2;
             array[1] = 7;
             array[2] = 10;
             testgroup.Add(array);
         }

         // 构成 十七 十二 二十 
         if (eatcard == 17 && cardsarry[12] > 0 && cardsarry[20] > 0)
         {
             int[] array = new int[3];
             array[0] = 12;
             array[1] = 17;
             array[2] = 20;
             testgroup.Add(array);
         }

         // 构成 十  二 七
         if (eatcard == 10 && cardsarry[2] > 0 && cardsarry[7] > 0)
         {
             int[] array = new int[3];
             array[0] = 2;
             array[1] = 7;
             array[2] = 10;
             testgroup.Add(array);
         }

         // 构成 二十 十二 十七 
         if (eatcard == 20 && cardsarry[12] > 0 && cardsarry[17] > 0)
         {
             int[] array = new int[3];
             array[0] = 12;
             array[1] = 17;
             array[2] = 20;
             testgroup.Add(array);
         }

         // 构成 当吃四 当吃七
         int fan = GetFan(eatcard);
         if (cardsarry[fan] == 2)
         {
             List<int> templist = new List<int>();
             templist.Add(eatcard);
             templist.Add(fan);
             templist.Add(fan);
             templist.Sort();
             testgroup.Add(templist.ToArray());
         }

         // 构成 当二 当三
         if (cardsarry[eatcard] >= 2 && cardsarry[fan] > 0)
         {
             List<int> templist = new List<int>();
             templist.Add(eatcard);
             templist.Add(eatcard);

             templist.Add(fan);
             templist.Sort();
             testgroup.Add(templist.ToArray());
         }

         return testgroup.Count;
     }
     /// <summary>
     /// Maps a value to the same number in the other rank: 3 gives 13 and 13 gives 3.
     /// </summary>
     int GetFan(int c)
     {
         if (c > 10)
             return c -10;
         else
             return c + 10;
     }

     /// <summary>
     /// Names the taken card for the hint: 1..10 as 小 plus the number, 11..20 as 大 plus the number,
     /// and any other value as a generic phrase.
     /// </summary>
     private string getcardname()
     {
         switch (eatcard)
         {
             case 1:
                 return "小一";

             case 2:
                 return "小二";

             case 3:
                 return "小三";
             case 4:
                 return "小四";
             case 5:
                 return "小五";
             case 6:
                 return "小六";
             case 7:
                 return "小七";

             case 8:
                 return "小八";

             case 9:
                 return "小九";
             case 10:
                 return "小十";

             case 11:
                 return "大一";
             case 12:
                 return "大二";

             case 13:
                 return "大三";
             case 14:
                 return "大四";
             case 15:
                 return "大五";

             case 16:
                 return "大六";

             case 17:
                 return "大七";
             case 18:
                 return "大八";

             case 19:
                 return "大九";

             case 20:
                 return "大十";

         }
         return "这张牌";
     }
     //删杂质
     public void removebadgroup()
     {
         Debug.Log(groups.Count);
         // Each candidate's cards are removed from the counts and eatcount as if it had been
         // chosen. If copies of the taken card then remain and no further triple can take one, the
         // candidate is dropped. Example: taken 5 with 4, 5 and 6 in hand gives eatcount 2;
         // [4,5,6] leaves one 5 with no partner, so it is dropped. This looks ahead one triple
         // only.
         for (int i = 0; i < groups.Count; i++)
         {
             int[] c = new int[3];
             for (int j = 0; j < 3; j++)
             {
                 int card = groups[i][j];
                 c[j] = card;
                 cardsarry[card]--;
                 if (card == eatcard)
                     eatcount--;
             }
             if (GetTestGroup() == 0 && eatcount > 0)
             {
                 Debug.Log("放弃组合:" + groups[i][0] + "-" + groups[i][1] + "-" + groups[i][2]);
                 // The step back keeps the next candidate from being skipped after the list
                 // shifts.
                 groups.RemoveAt(i);
                 i--;
             }
                 // Counts are restored from the copy c in both branches, because groups[i] may
                 // already be gone.
                 for (int j = 0; j < c.Length; j++)
                 {
                     cardsarry[c[j]]++;
                     if (c[j] == eatcard)
                         eatcount++;
                 }
         }
     }

     public void Reset()
     {
         // Returns every chosen group to the pool and the counts; the generated rows in selected
         // are only hidden here, and the next ShowSelected call destroys them.
         for (int i = 0; i < Selectdgroups.Count; i++)
         {
             for (int j = 0; j < 3; j++)
             {
                 int cv = Selectdgroups[i][j];
                 allcards.Add(cv);
                 cardsarry[cv]++;
                 if (cv == eatcard)
                     eatcount++;
             }
         }
         selected.SetActive(false);//隐藏起来
         Selectdgroups.Clear();
         GetAllGroup();
         ShowSelecting();
     }
}
