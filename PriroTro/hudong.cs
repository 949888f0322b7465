/*
 * Clones child template num under this object, places it on seat from's head in sibling players,
 * then tweens it to seat to's head in one second.
 */
using UnityEngine;

public class hudong : MonoBehaviour
{
    // 礼物从 from 的头像飞到 to 的头像，GiftAnim 播完后销毁
    public void Go(int from, int to, int num)
    {
        Transform players = transform.parent.FindChild("players");
        GameObject gift = Instantiate(transform.GetChild(num).gameObject);
        gift.transform.SetParent(transform, false);
        gift.transform.position = players.FindChild(from + "/box/info/head").position;
        gift.SetActive(true);
        iTween.MoveTo(gift, players.FindChild(to + "/box/info/head").position, 1f);
    }
}
