/*
 * Manages the container of hand-card columns: children named " " are spacers whose widths
 * caseXChild animates, and children named case are columns of four slots. Every frame Update
 * totals spacer widths into AllX and tints out-of-range cards red. ZhengLi compacts columns and
 * removes emptied ones with their spacers. _RecordCards snapshots column contents into the static
 * collections.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class PHZcaseX : MonoBehaviour
{
    List<caseXChild> cases = new List<caseXChild>();
    public bool ING;
    public float SizeMin;
    public float SizeMax;
    public float AllX;
    /// <summary>
    /// Keyed from 1 in column order; each value lists that column's filled card values.
    /// </summary>
    public static Dictionary<int, List<int>> remenbercards = new Dictionary<int, List<int>>();
    public static List<int> remenbercardslist = new List<int>();
    void Start()
    {
    }
    void Update()
    {
        // Rebuilt every frame so AllX matches widths caseXChild is currently animating; Insert
        // passes this sum to Open.
        cases.Clear();
        AllX = 0;
        for (int i = 0; i < transform.childCount; i++)
        {
            if (transform.GetChild(i).name == " ")
            {
                cases.Add(transform.GetChild(i).GetComponent<caseXChild>());
                AllX += transform.GetChild(i).GetComponent<LayoutElement>().preferredWidth;
            }
        }
        for (int j = 0; j < transform.childCount; j++)
        {
            if (transform.GetChild(j).name == "case")
            {
                for (int k = 0; k < 4; k++)
                {
                    if (transform.GetChild(j).GetChild(k).GetComponent<Image>().sprite != null)
                    {
                        // Filled slots with values outside 1 to 20 turn red; nothing here restores
                        // the colour, which ZhengLi or Landing reset to white.
                        if (transform.GetChild(j).GetChild(k).GetComponent<PHZCard>().card < 1 || transform.GetChild(j).GetChild(k).GetComponent<PHZCard>().card > 20)
                        {
                            transform.GetChild(j).GetChild(k).GetComponent<Image>().color = Color.red;
                        }
                    }
                }
            }
        }
    }
    public void Insert(int sibling)
    {
        transform.GetChild(sibling).SendMessage("Open", AllX);
    }
    public void ZhengLi()
    {
        // Skipped during a drag so columns are not rearranged under the dragged card.
        if (PHZCard.DragingCard != null)
            return;
        // Starts at child 3, so the first three children are never compacted or removed.
        for (int i = 3; i < transform.childCount; i++)
        {
            if (transform.GetChild(i).name == "case")
            {
                if (transform.GetChild(i).tag != "PHZUnDragable")//自己的牌整理
                {
                    List<Sprite> has = new List<Sprite>();
                    List<int> _has = new List<int>();
                    for (int j = 0; j < 4; j++)
                    {
                        if (transform.GetChild(i).FindChild(j + "").GetComponent<Image>().sprite != null)
                        {
                            has.Add(transform.GetChild(i).FindChild(j + "").GetComponent<Image>().sprite);
                            _has.Add(transform.GetChild(i).FindChild(j + "").GetComponent<PHZCard>().card);
                            transform.GetChild(i).FindChild(j + "").SendMessage("Clean");
                        }
                    }
                    for (int j = 0; j < has.Count; j++)
                    {
                        transform.GetChild(i).FindChild(j + "").GetComponent<Image>().sprite = has[j];
                        transform.GetChild(i).FindChild(j + "").GetComponent<PHZCard>().card = _has[j];
                        transform.GetChild(i).FindChild(j + "").GetComponent<Image>().color = Color.white;
                    }
                    // An emptied column is destroyed with the child just before it, its spacer;
                    // Unity defers Destroy to the end of the frame, so the loop's indices stay
                    // valid.
                    if (has.Count == 0)
                    {
                        Destroy(transform.GetChild(i).gameObject);
                        Destroy(transform.GetChild(i - 1).gameObject);
                    }
                }
                else//别人吃碰偎胡以后，吃碰偎胡转移到笼子里面，拉长时候会把对应的偎挤开
                {
                    // Columns tagged PHZUnDragable are not compacted; with fewer than three cards
                    // they are untagged and become draggable again, and an empty one is removed
                    // with its spacer.
                    List<int> has = new List<int>();
                    for (int j = 0; j < 4; j++)
                    {
                        if (transform.GetChild(i).FindChild(j + "").GetComponent<Image>().sprite != null)
                        {
                            has.Add(transform.GetChild(i).FindChild(j + "").GetComponent<PHZCard>().card);
                        }
                    }
                    if (has.Count == 0)
                    {
                        Destroy(transform.GetChild(i).gameObject);
                        Destroy(transform.GetChild(i - 1).gameObject);
                    }
                    else if (has.Count < 3)  //可能会有碰。偎出来以后再次组合
                    {
                        transform.GetChild(i).tag = "Untagged";
                    }
                }
            }
        }
    }

    public static void RecordCards()
    {
        Core.windows["FPF"].transform.FindChild("MyCards").GetComponent<PHZcaseX>()._RecordCards();
    }

    public void _RecordCards()
    {
        remenbercards.Clear();
        remenbercardslist.Clear();
        int index = 0;
        for (int j = 0; j < transform.childCount; j++)
        {
            // Inactive columns are skipped; visible columns holding 3 and 5, then 12, give
            // remenbercards {1: [3, 5], 2: [12]} and remenbercardslist [3, 5, 12].
            if (transform.GetChild(j).name == "case" && transform.GetChild(j).gameObject.activeInHierarchy)
            {
                List<int> has = new List<int>();
                for (int k = 0; k < 4; k++)
                {
                    Transform trans = transform.GetChild(j).FindChild(k + "");
                    if (trans.GetComponent<Image>().sprite != null)
                    {
                        int card = trans.GetComponent<PHZCard>().card;
                        has.Add(card);
                        remenbercardslist.Add(card);
                    }
                }
                // A visible but empty column still gets an entry with an empty list.
                remenbercards.Add(++index, has);
            }
        }
        remenbercardslist.Sort();
        Debug.Log(remenbercards.Count);
        Debug.Log(remenbercardslist.Count);
    }
}
