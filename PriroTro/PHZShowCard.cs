/*
 * Animates a single card sprite towards a transform. Move optionally starts at from, either grows
 * from zero or shrinks to zero over half a second, and tweens to to. The type string selects the
 * completion handler: in and get destroy the object, bad adds FPF.CreatBadCard's card under the
 * target and then destroys it, and mo and out leave it in place.
 */
using UnityEngine;

public class PHZShowCard : MonoBehaviour {
    public int card;
    Transform targetparent;
    void Start() {
        GetComponent<UnityEngine.UI.Image>().sprite = Core.core.PHZBigCards[card];
    }

    public void Move(Transform from, Transform to, float speed, bool scaleup, string type) {
        targetparent = to;
        if (from != null)
            transform.position = from.position;
        // For example a speed of 0.5 gives 80.
        float _speed = 160f * speed;
        if (scaleup) {
            transform.localScale = Vector3.zero;
            iTween.ScaleTo(gameObject, Vector3.one, 0.5f);
        }
        else
            iTween.ScaleTo(gameObject, Vector3.zero, 0.5f);
        // Any other type string starts only the scale tween.
        if (type == "in") {
            iTween.MoveTo(gameObject, iTween.Hash("position", to.position, "oncomplete", "OnIn", "speed", _speed, "easetype", iTween.EaseType.easeOutQuad));
        }
        if (type == "mo")
            iTween.MoveTo(gameObject, iTween.Hash("position", to.position, "speed", _speed, "easetype", iTween.EaseType.easeOutQuad));
        if (type == "out")
            iTween.MoveTo(gameObject, iTween.Hash("position", to.position, "speed", _speed, "easetype", iTween.EaseType.easeOutQuad));
        if (type == "bad")
            iTween.MoveTo(gameObject, iTween.Hash("position", to.position, "oncomplete", "OnBadCard", "speed", _speed, "easetype", iTween.EaseType.easeOutQuad));
        if (type == "get")
            iTween.MoveTo(gameObject, iTween.Hash("position", to.position, "oncomplete", "OnGet", "speed", _speed, "easetype", iTween.EaseType.easeOutQuad));
    }

    public void OnBadCard() {
        FPF.CreatBadCard(card).transform.SetParent(targetparent, false);
        Destroy(gameObject);
    }

    public void OnGet() {
        Destroy(gameObject);
    }

    public void OnIn() {
        Destroy(gameObject);
    }
    void Update() {

    }
}
