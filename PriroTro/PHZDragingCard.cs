/*
 * Drives the floating image shown while a card is dragged: enabling it shows the sprite for the
 * static card value. MoveTo stores a target, and the tween to it starts on the second Update
 * afterwards. Landing whitens the target slot, hides the image, clears PHZCard.moving and
 * DragingCard, and has MyCards run ZhengLi.
 */
using UnityEngine;

public class PHZDragingCard : MonoBehaviour
{

    public static int card = 0;
    int count = 0;
    bool wait = false;
    Transform To;
    void OnEnable()
    {
        GetComponent<UnityEngine.UI.Image>().sprite = Core.core.PHZBigCards[card];
    }
    void Update()
    {
        if (wait)
        {
            count++;
            // Because frames are counted, To.position is read when the tween starts, not when
            // MoveTo is called.
            if (count == 2)
            {
                iTween.MoveTo(gameObject, iTween.Hash("position", To.position, "speed", 120f, "easetype", iTween.EaseType.easeInOutQuad, "oncomplete", "Landing"));
                wait = false;
            }
        }
    }
    public void MoveTo(Transform target)
    {
        To = target;
        wait = true;
        count = 0;
        GetComponent<RectTransform>().pivot = new Vector2(0.5f, 0.5f);
    }
    void Landing()
    {
        To.GetComponent<UnityEngine.UI.Image>().color = Color.white;
        gameObject.SetActive(false);
        PHZCard.moving = false;
        PHZCard.DragingCard = null;
        transform.parent.FindChild("MyCards").SendMessage("ZhengLi");
    }

    public void Cancel()
    {
        PHZCard.DragingCard.card = card;
        PHZCard.DragingCard.GetComponent<UnityEngine.UI.Image>().color = Color.white;
        card = 0;
        PHZCard.DragingCard = null;
        gameObject.SetActive(false);
    }
}
