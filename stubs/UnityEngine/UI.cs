// Stand-in for UnityEngine.UI and UnityEngine.EventSystems: the components only hold the values
// the project's scripts write and read back (no layout or rendering). The pointer and drag
// interfaces are called by the host, as the engine's event system would.

namespace UnityEngine.UI
{
    public class Graphic : Behaviour
    {
        public Color color = Color.white;
        public bool raycastTarget = true;
    }

    public class Image : Graphic
    {
        public Sprite sprite;
    }

    public class Text : Graphic
    {
        public string text = "";
        public TextAnchor alignment = TextAnchor.MiddleCenter;
    }

    public class InputField : Behaviour
    {
        public string text = "";
    }

    public class Slider : Behaviour
    {
        public float value;
    }

    public class Button : Behaviour
    {
        public bool interactable = true;
        public Image image { get { return GetComponent<Image>(); } }
        public Animator animator { get { return GetComponent<Animator>(); } }
    }

    public class LayoutElement : Behaviour
    {
        public float preferredWidth;
    }

    public class RectMask2D : Behaviour { }
}

namespace UnityEngine.EventSystems
{
    public class PointerEventData
    {
        public Vector2 position;
    }

    public interface IPointerEnterHandler { void OnPointerEnter(PointerEventData eventData); }
    public interface IBeginDragHandler { void OnBeginDrag(PointerEventData eventData); }
    public interface IDragHandler { void OnDrag(PointerEventData eventData); }
    public interface IEndDragHandler { void OnEndDrag(PointerEventData eventData); }
}
