/*
 * Lets the player drag hand cards between columns of slots and out to play them. Static fields are
 * shared by every card: the one drag in progress, the hovered column, the target sibling index and
 * a moving flag. OnBeginDrag lifts the card onto a shared floating image and compacts its column.
 * Update picks a target or asks the container to widen a gap. OnEndDrag either sends the card to
 * be played, when FPFOutCard.Confirm is set, or settles it with TakeASit.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using System.Collections.Generic;

public class PHZCard : MonoBehaviour, IPointerEnterHandler, IDragHandler, IBeginDragHandler, IEndDragHandler
{
    /// <summary>
    /// -1 marks an empty slot; Start sets a sprite only for values above -1.
    /// </summary>
    public int card = -1;
    //自身牌值
    public static PHZCard DragingCard = null;
    public static Vector2 TouchPoint = Vector2.zero;
    public static Transform CurrentCase = null;
    public static Transform CurrentCard;
    /// <summary>
    /// Sibling index under the container of the column the drop goes to; -1 means none, and
    /// TakeASit then places nothing.
    /// </summary>
    public static int Targetcase = -1;
    /// <summary>
    /// Column seen on the previous frame; Split is tested only once the pointer stays over the same
    /// column for consecutive frames, so a brief pass opens no gap.
    /// </summary>
    Transform lastcase;
    int cursibling = -1;
    bool dragged = false;   //这次拖动是否被接受
    public static bool moving = false;  //开始及过程中阻断其他输入
    public static GameObject draging = null;
    void Start()
    {
        if (card > -1)
        {
            GetComponent<Image>().sprite = Core.core.PHZBigCards[card];
            if (transform.parent.tag == "PHZUnDragable")
                GetComponent<Image>().color = new Color(0.86f, 0.86f, 0.86f, 1f);
            else
                GetComponent<Image>().color = Color.white;
        }
    }
    void Update()   //计算想插入的位置
    {
        if (DragingCard != null && DragingCard == this && CurrentCase != null)
        {
            if (lastcase == CurrentCase)
            {
                int res = Split();
                // 0 means drop into the hovered column, but if its slot 2 already holds a sprite
                // the target falls back to the card's own column.
                if (res == 0)
                {
                    cursibling = -1;
                    Targetcase = CurrentCase.GetSiblingIndex();
                    if (CurrentCase.FindChild("2").GetComponent<Image>().sprite != null)
                    {
                        Targetcase = transform.parent.GetSiblingIndex();
                    }
                }
                else
                    cursibling = CurrentCase.GetSiblingIndex() + res;
            }
            else
            {
                lastcase = CurrentCase;
            }
            // A res of 1 requests a gap just after the hovered column and -1 just before it;
            // Insert then forwards AllX to that sibling's Open every frame this holds.
            if (cursibling != -1)
            {
                transform.parent.parent.SendMessage("Insert", cursibling);
                Targetcase = cursibling;
            }
        }
    }
    public void OnBeginDrag(PointerEventData begin)
    {
        // The guards reject the drag while another floating image is visible, while a play awaits
        // confirmation, while a card is flying, or when this card is below half alpha; dragged
        // stays false so OnEndDrag ignores it.
        if (draging != null && draging.activeInHierarchy)
        {
            return;
        }
        if (FPFOutCard.Confirm)
        {
            return;
        }
        if (moving)
        {
            return;
        }
        if (GetComponent<Image>().color.a < 0.5f)
        {
            return;
        }
        CurrentCase = transform.parent;
        if (CurrentCase.tag == "PHZUnDragable")
        {
            return;
        }
        DragingCard = this;
        dragged = true;
        TouchPoint = GetPoint(begin.position);
        lastcase = transform.parent;
        Targetcase = CurrentCase.GetSiblingIndex();

        if (!draging)
        {
            draging = transform.parent.parent.parent.FindChild("DragingCard").gameObject;
        }
        PHZDragingCard.card = card;
        draging.SetActive(true);
        draging.GetComponent<Image>().sprite = DragingCard.GetComponent<Image>().sprite;
        // Emptied first so the compaction below does not copy the dragged card back.
        Clean();
        List<Sprite> left = new List<Sprite>();
        List<int> _left = new List<int>();
        // Collects the filled slots, clears them, then refills from slot 0; filled slots 0 and 2
        // become 0 and 1.
        for (int i = 0; i < 4; i++)
        {
            if (CurrentCase.FindChild(i + "").GetComponent<Image>().sprite != null)
            {
                left.Add(CurrentCase.FindChild(i + "").GetComponent<Image>().sprite);
                _left.Add(CurrentCase.FindChild(i + "").GetComponent<PHZCard>().card);
                CurrentCase.FindChild(i + "").SendMessage("Clean");
            }
        }
        for (int i = 0; i < left.Count; i++)
        {
            CurrentCase.FindChild(i + "").GetComponent<Image>().sprite = left[i];
            CurrentCase.FindChild(i + "").GetComponent<PHZCard>().card = _left[i];
            CurrentCase.FindChild(i + "").GetComponent<Image>().color = Color.white;
        }
    }
    public void OnEndDrag(PointerEventData end)
    {
        if (!dragged)
        {
            return;
        }
        dragged = false;
        // A card equal to cards[2] of any type-33 group first opens a confirmation answered
        // through ConfirmWei; otherwise it goes to OutFPFCard with OutCard named as the callback.
        if (FPFOutCard.Confirm)
        {
            if (CheckWei())
                OutCheckWei.Open(PHZDragingCard.card, gameObject, "ConfirmWei");
            else
                Core.joy1.OutFPFCard(PHZDragingCard.card, gameObject, "OutCard");
        }
        else
        {
            TakeASit();
        }
    }

    /// <summary>
    /// Scans the downWords of the first three entries of FPFPlayers.desk.players and stops at the
    /// first match.
    /// </summary>
    private bool CheckWei()
    {
        //判定别人是否碰
        for (int i = 0; i < 3; i++)
        {
            for (int j = 0; j < FPFPlayers.desk.players[i].downWords.Count; j++)
            {
                if (FPFPlayers.desk.players[i].downWords[j].type == 33 && FPFPlayers.desk.players[i].downWords[j].cards[2] == PHZDragingCard.card)
                {
                    return true;
                }
            }
        }
        return false;
    }

    void ConfirmWei(bool ok)
    {
        if (ok)
            Core.joy1.OutFPFCard(PHZDragingCard.card, gameObject, "OutCard");
        else
            TakeASit();
    }

    /// <summary>
    /// The flag is cleared first, so an error reply also ends the play. On error the card is
    /// settled back; otherwise the first equal value is removed from the hand, the floating image
    /// and outline are hidden, and ZhengLi compacts the columns.
    /// </summary>
    void OutCard(Dictionary<byte, object> paras)
    {
        FPFOutCard.Confirm = false;
        if (Core.HasError(paras))
        {
            TakeASit();
        }
        else
        {
            for (int i = 0; i < FPFPlayers.Me.handCards.Count; i++)
            {
                if (FPFPlayers.Me.handCards[i] == PHZDragingCard.card)
                {
                    FPFPlayers.Me.handCards.RemoveAt(i);
                    break;
                }
            }
            draging.SetActive(false);
            DragingCard = null;
            Core.windows["FPF"].transform.FindChild("outline").gameObject.SetActive(false);
            transform.parent.parent.SendMessage("ZhengLi");
        }
    }

    public void OnDrag(PointerEventData drag)
    {
        TouchPoint = GetPoint(drag.position);
        if (draging)
        {
            draging.GetComponent<RectTransform>().anchoredPosition = GetPoint(drag.position);
        }
    }


    public void OnPointerEnter(PointerEventData enter)
    {
        if (DragingCard == null)
            return;
        CurrentCase = transform.parent;
        CurrentCard = transform;
    }
    /// <summary>
    /// 拆分
    /// </summary>
    /// <returns></returns>
    int Split()
    {
        // For an anchored x of 500, right is 150: a pointer at x 171 returns 1, at 129 returns -1,
        // and within 20 or at y of -190 or above returns 0.
        float right = CurrentCase.GetComponent<RectTransform>().anchoredPosition.x + 130 - 480;
        if (TouchPoint.y < -190)   //低了才拆分,高了靠X判断前后
        {
            if (TouchPoint.x - right > 20)
            {
                return 1;
            }
            else if (right - TouchPoint.x > 20)
            {
                return -1;
            }
        }
        return 0;
    }
    Vector2 GetPoint(Vector2 point)
    {
        Canvas canvas = GameObject.FindGameObjectWithTag("Canvas").GetComponent<Canvas>();
        Vector2 res = point;
        if (RectTransformUtility.ScreenPointToLocalPointInRectangle(canvas.transform as RectTransform, point, canvas.worldCamera, out res))
            return res;
        return res;
    }
    public void Show()
    {
        
    }

    public void Clean()
    {
        GetComponent<Image>().sprite = null;
        GetComponent<Image>().color = Color.clear;
        card = -1;
    }
    /// <summary>
    /// 生根
    /// </summary>
    void TakeASit()
    {
        // A target named case receives the card in its first empty slot among 0 to 2. Otherwise
        // copies of child 0 (as spacer " ") and child 1 (as column case) are inserted at
        // Targetcase and Targetcase + 1. The old gap's width is zeroed and slot 0 is used.
        if (DragingCard != null)
        {
            if (Targetcase != -1)
            {
                Transform content = transform.parent.parent;
                Transform cards = null;
                if (content.GetChild(Targetcase).name == "case")
                {
                    for (int i = 0; i < 3; i++)
                    {
                        Transform tf = content.GetChild(Targetcase).FindChild(i + "");
                        if (tf.GetComponent<Image>().sprite == null)
                        {
                            cards = tf;
                            break;
                        }
                    }
                }
                else
                {
                    GameObject gm = Instantiate(content.GetChild(0).gameObject);
                    GameObject icon = Instantiate(content.GetChild(1).gameObject);
                    gm.name = " ";
                    icon.name = "case";
                    content.GetChild(Targetcase).GetComponent<LayoutElement>().preferredWidth = 0;
                    gm.transform.SetParent(content, false);
                    gm.transform.SetSiblingIndex(Targetcase);
                    icon.transform.SetParent(content, false);
                    icon.transform.SetSiblingIndex(Targetcase + 1);
                    cards = icon.transform.FindChild("0");
                    gm.SetActive(true);
                    icon.SetActive(true);
                }
                cards.GetComponent<Image>().sprite = draging.GetComponent<Image>().sprite;
                cards.GetComponent<PHZCard>().card = PHZDragingCard.card;
                // moving stays true, blocking new drags, until the floating image's Landing clears
                // it.
                draging.SendMessage("MoveTo", cards);
                moving = true;
            }
        }
        Targetcase = -1;
        DragingCard = null;
        lastcase = null;
        CurrentCase = null;
        cursibling = -1;
    }
}
