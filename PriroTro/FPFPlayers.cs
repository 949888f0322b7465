/*
 * Drives the three-seat table view. It lays out the seat panels around the local player and fills
 * each seat's avatar, name, score, laid-down word groups and bad cards. It also animates the cards
 * and groups that game events move between seats. Shared state lives in static fields: desk holds
 * the table snapshot and its player list, Me is the local player's entry, and TempCard is the
 * single card shown in the middle. Start must run after desk is assigned, and TakeSeat renames the
 * three child panels to seat numbers, which every later FindChild(seat + ...) path relies on.
 * NewPlayer and PlayerLeave keep desk.players in step and slide the seat boxes between the waiting
 * and seated layouts. In replay mode (FPFVideo.VideoOn), other seats' hand lists are also edited
 * and their hand displays refreshed.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using MyClasses;


public class FPFPlayers : MonoBehaviour
{
    /// <summary>
    /// Local player's entry, looked up by desk.yourSeat in Start; Sit and PlayerReady read its
    /// handCards, so it must be set before any seat is filled.
    /// </summary>
    public static FPFPlayer Me;
    public static FPFDesk desk;
    /// <summary>
    /// The one card currently on display; OutCard destroys the previous one before creating a new
    /// one, GetCard assigns a new one directly, and BadCard clears the reference after sending the
    /// card to the bad pile.
    /// </summary>
    public static GameObject TempCard;
    /// <summary>
    /// True while all three seats are filled; PlayerLeave checks it so the slide back to the
    /// waiting layout runs once when the table drops below three.
    /// </summary>
    bool allready = false;


    /// <summary>
    /// Returns early when no desk has arrived, leaving the seats unlaid. With three players every
    /// info box is snapped to its seated spot without animation and the waiting boxes are hidden.
    /// The client then either restores an in-progress hand or shows the same-IP notice; with fewer
    /// players it shows the invite button instead.
    /// </summary>
    void Start()
    {
        instance = this;
        if (desk == null) return;
        // Me is assigned before TakeSeat because Sit reads Me.handCards for every player it seats.
        Me = GetPlayer(desk.yourSeat);
        TakeSeat();
        if (desk.players.Count == 3)
        {
            transform.parent.FindChild("desk/invite").gameObject.SetActive(false);
            for (int i = 0; i < 3; i++)
            {
                // A zero anchoredPosition puts the info box at its seated spot at once, instead of
                // the one-second iTween slide used by Gotoseat.
                transform.FindChild(i + "/box/info").GetComponent<RectTransform>().anchoredPosition = Vector2.zero;
                transform.FindChild(i + "/box/waiting").gameObject.SetActive(false);
            }
            allready = true;
            // A non-empty local hand means a hand is already in play, so OnGaming rebuilds the
            // table.
            if (GetPlayer(desk.yourSeat).handCards.Count > 0) OnGaming();
            else
            {
                if (desk.sameIp != string.Empty)
                {
                    transform.parent.FindChild("sameiptip").gameObject.SetActive(true);
                    transform.parent.FindChild("sameiptip").SendMessage("Set", desk.sameIp);
                }
            }
        }
        else
        {
            transform.parent.FindChild("desk/invite").gameObject.SetActive(true);
        }

    }

    /// <summary>
    /// Seat state icons indexed directly by the state value given to PlayerStatuChange, so the
    /// array must have an entry for every state value it receives.
    /// </summary>
    public    Sprite[] status;




    /// <summary>
    /// Rebuilds an in-progress hand. It deals the local hand to the card display and shows the pile
    /// with desk.leftCards. It shows the outline marker when outSeat is the local seat, puts the
    /// last played card at the out spot of the seat that played it, and opens the board window when
    /// one is pending.
    /// </summary>
    private void OnGaming()
    {
        transform.parent.GetComponent<FPF>().SendCards(GetPlayer(desk.yourSeat).handCards);
        transform.parent.FindChild("dun").gameObject.SetActive(true);
        transform.parent.FindChild("dun").GetComponent<Paidun>().Init(desk.leftCards);
        if (desk.outSeat == desk.yourSeat) transform.parent.FindChild("outline").gameObject.SetActive(true);
        // A card is shown only when lastCard is above 0 and lastSeat is not negative; otherwise no
        // TempCard is created.
        if (desk.lastCard > 0 && desk.lastSeat >= 0)
        {
            TempCard = FPF.CreatShowCard(desk.lastCard);
            TempCard.transform.localScale = Vector3.one;
            TempCard.transform.position = transform.FindChild(desk.lastSeat + "/out").position;
        }
        // A board seat of -1 means no board window is pending.
        if (desk.board.seat != -1)
        {
            BreakBoard.board = desk.board;
            Creat.Window("BreakDeskBoard");
        }
    }

    /// <summary>
    /// Renames the three child panels so that child 0 carries the local seat and the others follow
    /// in order, wrapping at 3. Example: yourSeat 2 gives the names 2, 0, 1 to children 0, 1, 2.
    /// After this, a lookup by seat number lands on the right panel whatever the local seat is.
    /// </summary>
    void TakeSeat()
    {
        int seatid = desk.yourSeat;
        for (int i = 0; i < 3; i++)
        {
            if (seatid == 3) seatid = 0;
            transform.GetChild(i).name = seatid + "";
            seatid++;
        }
        for (int i = 0; i < desk.players.Count; i++)
        {
            Sit(desk.players[i]);
        }

    }

    /// <summary>
    /// Fills one seat panel from a player record. While fewer than three players are seated, the
    /// info box is parked over the waiting box with its name and score block hidden; Gotoseat
    /// slides it back later.
    /// </summary>
    void Sit(MyClasses.FPFPlayer player)
    {
        if (desk.players.Count != 3)
        {
            transform.FindChild(player.seat + "/box/waiting").gameObject.SetActive(true);
            transform.FindChild(player.seat + "/box/info").position = transform.FindChild(player.seat + "/box/waiting").position;
            transform.FindChild(player.seat + "/box/info/ink").gameObject.SetActive(false);
        }
        transform.FindChild(player.seat + "").gameObject.SetActive(true);

        transform.FindChild(player.seat + "/box/info/head").GetComponent<Head>().Init(player.headimgurl);
        transform.FindChild(player.seat + "/box/waiting/name").GetComponent<NickName>().nickname = player.nickname;
        transform.FindChild(player.seat + "/box/info/ink/name").GetComponent<NickName>().nickname = player.nickname;
        if (player.seat == desk.owner) transform.FindChild(player.seat + "/box/info/owner").gameObject.SetActive(true);
        transform.FindChild(player.seat + "/box/info/ink/score/Text").GetComponent<Text>().text = player.score + "";

        for (int i = 0; i < player.downWords.Count; i++)
        {
            GameObject word = FPF.CreatFPFWord(player.downWords[i]);
            // The name is type, dash, last card: a word of type 33 ending in card 7 is named
            // "33-7". OutWord searches the word area for names of this form.
            word.name = player.downWords[i].type + "-" + player.downWords[i].cards[player.downWords[i].cards.Count - 1];
            word.transform.SetParent(transform.FindChild(player.seat + "/word"), false);
        }
        for (int i = 0; i < player.badCards.Count; i++)
        {
            GameObject card = FPF.CreatBadCard(player.badCards[i]);
            card.transform.SetParent(transform.FindChild(player.seat + "/bad"), false);
        }
        if (player.seat == desk.yourSeat)
        {
            // Only the local seat restores its pending action board, and only when at least one of
            // the chi, hu or peng flags is set.
            if (player.board.chi || player.board.hu || player.board.peng) FPFActions.EnableBoard(player.board);
        }
        // Ready marks show only while the local hand is empty, and never when currentround and
        // gaoround are both 1; PlayerReady applies the same rule.
        if (FPFPlayers.Me.handCards.Count == 0 && player.ready)
        {
            if (desk.currentround == 1 && desk.gaoround == 1) { }
            else transform.FindChild(player.seat + "/ready").gameObject.SetActive(true);
        }

        // Only nonzero states are applied here; a state of 0 leaves the icon and the head opacity
        // as they are.
        if(player.state>0)PlayerStatuChange(player.seat, player.state);
        if (FPFVideo.VideoOn)
        {
            // In replay, other seats draw their hands from handCards, so the display is refreshed
            // once the seat is filled.
            if (player.seat != desk.yourSeat) transform.FindChild(player.seat + "/handcards").GetComponent<PlayerCards>().ReFresh();
        }

    }

    /// <summary>
    /// Adds or replaces a player by id. Any earlier entry with the same id is removed first so a
    /// rejoin does not duplicate the player. If this makes three players, all boxes slide to the
    /// seated layout and the invite button hides.
    /// </summary>
    public void NewPlayer(MyClasses.FPFPlayer player)
    {
        int index = -1;
        // If the id occurs more than once, only the last match is removed.
        for (int i = 0; i < desk.players.Count; i++)
        {
            if (desk.players[i].id == player.id)
            {
                index = i;
            }
        }
        if (index != -1) desk.players.RemoveAt(index);
        desk.players.Add(player);
        Sit(player);
        if (desk.players.Count == 3)
        {
            allready = true;
            transform.parent.FindChild("desk/invite").gameObject.SetActive(false);
            for (int i = 0; i < 3; i++)
            {
                Gotoseat(i, true);
            }
        }
    }

    /// <summary>
    /// Removes the player in the given seat, clears that seat's head and names, and hides its
    /// panel. If the table had been full, every box slides back to the waiting layout and the
    /// invite button returns.
    /// </summary>
    public void PlayerLeave(int player)
    {
        int index = -1;
        for (int i = 0; i < desk.players.Count; i++)
        {
            if (desk.players[i].seat == player)
            {
                index = i;
            }
        }
        if (index != -1) desk.players.RemoveAt(index);
        transform.FindChild(player + "/box/info/head").GetComponent<Head>().Reset();
        transform.FindChild(player + "/box/waiting/name").GetComponent<NickName>().nickname = string.Empty;
        transform.FindChild(player + "/box/info/ink/name").GetComponent<NickName>().nickname = string.Empty;
        transform.FindChild(player + "").gameObject.SetActive(false);
        if (allready)
        {
            allready = false;
            transform.parent.FindChild("desk/invite").gameObject.SetActive(true);
            for (int i = 0; i < 3; i++)
            {
                Gotoseat(i, false);
            }
        }

    }

    public void Gift(int from, int to, int num)
    {
        transform.parent.FindChild("hudong").GetComponent<hudong>().Go(from, to, num);
    }

    /// <summary>
    /// Here i is a child index, not a seat number. The info box slides over one second either to
    /// the box position (sit) or to the waiting position, while GotoseatChange swaps the visible
    /// parts.
    /// </summary>
    void Gotoseat(int i, bool sit)
    {
        if (sit) iTween.MoveTo(transform.GetChild(i).FindChild("box/info").gameObject, transform.GetChild(i).FindChild("box").position, 1);
        else iTween.MoveTo(transform.GetChild(i).FindChild("box/info").gameObject, transform.GetChild(i).FindChild("box/waiting").position, 1);
        StartCoroutine(GotoseatChange(i, sit));
    }

    /// <summary>
    /// When sitting, the name and score block appears and the waiting box hides at once. When
    /// leaving, the swap waits 0.8 s so it lands near the end of the 1 s slide.
    /// </summary>
    IEnumerator GotoseatChange(int seat, bool sit)
    {
        if (sit)
        {
            transform.GetChild(seat).FindChild("box/info/ink").gameObject.SetActive(true);
            transform.GetChild(seat).FindChild("box/waiting").gameObject.SetActive(false);
            yield return new WaitForSeconds(0.8f);
        }
        else
        {
            yield return new WaitForSeconds(0.8f);
            transform.GetChild(seat).FindChild("box/waiting").gameObject.SetActive(true);
            transform.GetChild(seat).FindChild("box/info/ink").gameObject.SetActive(false);
        }
    }

    public void InvitePal()
    {
        Core.core.ShareLink(Core.core.Invite,
            "房间号【"+desk.id+"】",
            "我在 [放炮罚] (娄底跑胡子、告胡子、红胡、百胡) 开了" + desk.round + "告 "+desk.top+"息封顶的房间，快进来一起玩吧");
    }









    void Update()
    {
    }

    /// <summary>
    /// Linear search of desk.players by seat; it returns null for an empty seat, so callers that
    /// dereference the result assume the seat is occupied.
    /// </summary>
    public static FPFPlayer GetPlayer(int seat)
    {
        for (int i = 0; i < desk.players.Count; i++)
        {
            if (desk.players[i].seat == seat)
            {
                return desk.players[i];
            }
        }
        return null;
    }

    /// <summary>
    /// Plays the card's voice clip for the seat's sex, replaces the shown card with a new one that
    /// flies from the seat box to its out spot, and in replay also removes one copy of the card
    /// from the acting hand.
    /// </summary>
    public void OutCard(int seat, int card)
    {
        Core.PlayOneShot("Voice/" + GetPlayer(seat).sex + "/" + card);
        if (TempCard != null) Destroy(TempCard);
        TempCard = FPF.CreatShowCard(card);
        TempCard.GetComponent<PHZShowCard>().Move(transform.FindChild(seat + "/box"), transform.FindChild(seat + "/out"), 1, true, "out");
        if (FPFVideo.VideoOn)
        {
            if (seat == desk.yourSeat)
            {
                // The local hand is kept in two places, the card display (TakeOneCard) and
                // Me.handCards, so both are updated.
                FPF.TakeOneCard(card);
                Me.handCards.Remove(card);
            }
            else
            {
                if (FPFVideo.VideoOn)
                {
                    GetPlayer(seat).handCards.Remove(card);
                    transform.FindChild(seat + "/handcards").GetComponent<PlayerCards>().ReFresh();
                }
            }
        }
    }

    /// <summary>
    /// Every word in the set adds its xi to the seat's currentXi and flies to the seat's word area,
    /// and the shown card moves there too. For the local seat, each of a word's first three cards
    /// removes one matching copy from the hand; in replay, other seats lose the same three cards
    /// from handCards.
    /// </summary>
    public void OutChi(int seat, FPFChiWords words)
    {
        FPFActions.Disable();
        Core.PlayOneShot("Voice/" + GetPlayer(seat).sex + "/31");
        transform.FindChild(seat + "/say").SendMessage("say", 31);
        if (TempCard) TempCard.GetComponent<PHZShowCard>().Move(null, transform.FindChild(seat + "/word"), 1.5f, false, "get");

        for (int i = 0; i < words.words.Count; i++)
        {
            GameObject tpword = FPF.CreatFPFWord(words.words[i]);
            tpword.name = words.words[i].type + "-" + words.words[i].cards[words.words[i].cards.Count - 1];
            GetPlayer(seat).currentXi += words.words[i].xi;
            if (seat == Me.seat)
            {
                tpword.GetComponent<PHZWord>().Move(transform.parent.FindChild("MyCards"), transform.FindChild(seat + "/word"), true, true);
                // The inner loop breaks after the first match, so a word holding two equal cards
                // removes two copies, one per pass.
                for (int s = 0; s < 3; s++)
                {
                    for (int j = 0; j < Me.handCards.Count; j++)
                    {
                        if (Me.handCards[j] == words.words[i].cards[s])
                        {
                            FPF.TakeOneCard(Me.handCards[j]);
                            Me.handCards.RemoveAt(j);
                            break;
                        }
                    }
                }
            }
            else
            {
                tpword.GetComponent<PHZWord>().Move(transform.FindChild(seat + "/box"), transform.FindChild(seat + "/word"), true, true);
                if (FPFVideo.VideoOn)
                {
                    for (int j = 0; j < 3; j++)
                    {
                        GetPlayer(seat).handCards.Remove(words.words[i].cards[j]);
                    }
                }
            }
        }
        if (FPFVideo.VideoOn)
        {
            if (seat != desk.yourSeat) transform.FindChild(seat + "/handcards").GetComponent<PlayerCards>().ReFresh();
        }
    }
    /// <summary>
    /// The shown card joins the word only if it equals the word's last card; xi is added and the
    /// word is stored in downWords. Types 43 and 44 replace an existing type 32 or 33 group that
    /// ends in the same card: that group's object is destroyed, and its entry and its xi are
    /// removed.
    /// </summary>
    public void OutWord(int seat, FPFWord word)
    {
        FPFActions.Disable();
        if (TempCard != null && TempCard.GetComponent<PHZShowCard>().card == word.cards[word.cards.Count - 1]) TempCard.GetComponent<PHZShowCard>().Move(null, transform.FindChild(seat + "/word"), 1.5f, false, "get");
        Core.PlayOneShot("Voice/" + GetPlayer(seat).sex + "/" + word.type);
        transform.FindChild(seat + "/say").SendMessage("say", word.type);
        GameObject tpword = FPF.CreatFPFWord(word);
        tpword.name = word.type + "-" + word.cards[word.cards.Count - 1];
        GetPlayer(seat).currentXi += word.xi;
		Debug.LogError("加"+word.xi+"息");
        GetPlayer(seat).downWords.Add(word);

        if (seat == desk.yourSeat)
        {
            tpword.GetComponent<PHZWord>().Move(transform.parent.FindChild("MyCards"), transform.FindChild(seat + "/word"), true, true);
            if (word.type == 43 || word.type == 44)
            {
                Transform words = transform.FindChild(seat + "/word");
                for (int i = 0; i < words.childCount; i++)
                {
                    if (words.GetChild(i).name == "33-" + word.cards[word.cards.Count - 1] || words.GetChild(i).name == "32-" + word.cards[word.cards.Count - 1])
                    {
                        for (int j = 0; j < Me.downWords.Count; j++)
                        {
                            if (Me.downWords[j].type == 33 || Me.downWords[j].type == 32)
                            {
                                if (Me.downWords[j].cards[Me.downWords[j].cards.Count - 1] == word.cards[word.cards.Count - 1])
                                {
									Debug.LogError("减"+Me.downWords[j].xi+"息");
                                    Me.currentXi -= Me.downWords[j].xi;
                                    Me.downWords.RemoveAt(j);
                                    break;
                                }
                            }
                        }
                        Destroy(words.GetChild(i).gameObject);
                        break;
                    }
                }
            }
            // Removes every copy of the last card; i-- keeps the index on the element that slid
            // into place. Example: hand [3,5,5,8] with last card 5 becomes [3,8], and TakeOneCard
            // runs twice.
            for (int i = 0; i < Me.handCards.Count; i++)
            {
                if (Me.handCards[i] == word.cards[word.cards.Count - 1])
                {
                    FPF.TakeOneCard(word.cards[word.cards.Count - 1]);
                    Me.handCards.RemoveAt(i);
                    i--;
                }
            }
        }
        else
        {
            tpword.GetComponent<PHZWord>().Move(transform.FindChild(seat + "/box"), transform.FindChild(seat + "/word"), true, true);
            if (word.type == 43 || word.type == 44)
            {
                Transform words = transform.FindChild(seat + "/word");
                bool IfPengExist = false;
                for (int i = 0; i < words.childCount; i++)
                {
                    if (words.GetChild(i).name == "33-" + word.cards[word.cards.Count - 1] || words.GetChild(i).name == "32-" + word.cards[word.cards.Count - 1])
                    {
                        FPFPlayer player = GetPlayer(seat);
                        for (int k = 0; k < player.downWords.Count; k++)
                        {
                            if (player.downWords[k].type == 33 || player.downWords[k].type == 32)
                            {
                                // For other seats, the earlier group's card at index 2 is compared
                                // with the new word's card at index 3, so both lists need those
                                // positions.
                                if (player.downWords[k].cards[2] == word.cards[3])
                                {
									Debug.LogError("减"+player.downWords[k].xi+"息");
                                    player.currentXi -= player.downWords[k].xi;
                                    player.downWords.RemoveAt(k);
                                    IfPengExist = true;
                                    break;
                                }
                            }
                        }
                        Destroy(words.GetChild(i).gameObject);
                        break;
                    }
                }
                // With no earlier group found, every copy of the last card is removed from that
                // seat's hand instead.
                if (!IfPengExist)
                {
                    FPFPlayer player = GetPlayer(seat);
                    for (int i = 0; i < player.handCards.Count; i++)
                    {
                        if (player.handCards[i] == word.cards[word.cards.Count - 1])
                        {
                            player.handCards.RemoveAt(i);
                            i--;
                        }
                    }
                }

            }
            else
            {
                if (FPFVideo.VideoOn)
                {
                    // Removes count minus one copies of the last card: a three-card word removes
                    // two.
                    for (int i = 0; i < word.cards.Count - 1; i++)
                    {
                        GetPlayer(seat).handCards.Remove(word.cards[word.cards.Count - 1]);
                    }
                    transform.FindChild(seat + "/handcards").GetComponent<PlayerCards>().ReFresh();
                }
            }

        }


    }
    /// <summary>
    /// Shows a card from the pile flying to the seat's out spot and lowers the shared pile count by
    /// one.
    /// </summary>
    public void GetCard(int seat, int card)
    {
        Core.PlayOneShot("Voice/" + GetPlayer(seat).sex + "/" + card);
        TempCard = FPF.CreatShowCard(card);
        TempCard.GetComponent<PHZShowCard>().Move(transform.parent.FindChild("desk/dun"), transform.FindChild(seat + "/out"), 1, true, "mo");
        Paidun.LeftCards--;
    }

    /// <summary>
    /// Clearing TempCard after the move means the next OutCard will not destroy the card now in the
    /// bad pile.
    /// </summary>
    public void BadCard(int seat)
    {
        if (TempCard)
        {
            TempCard.GetComponent<PHZShowCard>().Move(null, transform.FindChild(seat + "/bad"), 1f, false, "bad");
            TempCard = null;
        }

    }

    public void Hu(int seat)
    {
        FPFActions.Disable();
        Core.PlayOneShot("Voice/" + GetPlayer(seat).sex + "/hu");
        transform.FindChild(seat + "/say").SendMessage("say", 100);
    }

    /// <summary>
    /// A seat of -1 is ignored, here and in the three chat handlers below.
    /// </summary>
    public void GetSmile(int smile, int seat)
    {
        if (seat != -1)
            transform.FindChild(seat + "/box/info/head/headmask/smile").GetComponent<Smile>().Show(smile);
    }

    public void GetVoice(int voice, int seat)
    {
        if (seat != -1)
            CreatVoiceBubble(seat).GetComponent<Speak>().Show(voice, GetPlayer(seat).sex);
    }

    public void GetChat(string chat, int seat)
    {
        if (seat != -1)
            CreatVoiceBubble(seat).GetComponent<Speak>().Show(chat);
    }

    public void GetRecordVoice(int seat, float voicelength)
    {
        if (seat != -1)
            CreatVoiceBubble(seat).GetComponent<Speak>().Show(voicelength);
    }

    /// <summary>
    /// The panel at sibling index 1 gets the right-side bubble and the others get the left one. Any
    /// bubble still open for the seat is destroyed first, and the new one is stored in Core.windows
    /// under "voice" plus the seat number.
    /// </summary>
    GameObject CreatVoiceBubble(int seat)
    {
        GameObject bubble;
        if (transform.FindChild(seat + "").GetSiblingIndex() == 1)
        {
            bubble = Resources.Load<GameObject>("Windows/voiceright");
        }
        else
        {
            bubble = Resources.Load<GameObject>("Windows/voiceleft");
        }

        if (Core.windows["voice" + seat]) Destroy(Core.windows["voice" + seat]);
        Core.windows["voice" + seat] = Instantiate(bubble);
        // Parenting with worldPositionStays false places the bubble at the seat's voice anchor;
        // the second SetParent keeps that world position but moves the bubble under the table.
        Core.windows["voice" + seat].transform.SetParent(transform.FindChild(seat + "/box/info/voice"), false);
        Core.windows["voice" + seat].transform.SetParent(transform.parent);
        return Core.windows["voice" + seat];
    }

    /// <summary>
    /// Any state above 0 also dims the head image to half alpha, and 0 restores full opacity.
    /// </summary>
    public void PlayerStatuChange(int seat, int statu)
    {
        transform.FindChild(seat + "/box/info/state").GetComponent<Image>().sprite = status[statu];
        if (statu > 0)
            transform.FindChild(seat + "/box/info/head/headmask/head").GetComponent<Image>().color = new Color(1, 1, 1, 0.5f);
        else transform.FindChild(seat + "/box/info/head/headmask/head").GetComponent<Image>().color = new Color(1, 1, 1, 1);
    }

    public void PlayerReady(int seat)
    {
        if (FPFPlayers.Me.handCards.Count == 0)
        {
            if (desk.currentround == 1 && desk.gaoround == 1) { }
            else  transform.FindChild(seat + "/ready").gameObject.SetActive(true);
        }
    }
    /// <summary>
    /// Set in Start, so it refers to the live table view once that has started.
    /// </summary>
    public static FPFPlayers instance = null;

}
