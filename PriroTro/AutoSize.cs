/*
 * Resizes this RectTransform every frame. It takes either the canvas size plus Plus, or the width
 * and/or height of ByObjX/ByObjY plus Plus, with MinSize as the lower limit.
 */
using UnityEngine;

public class AutoSize : MonoBehaviour {
	public bool ByCanvas;//是否按Canvas适应
	public RectTransform ByObjX;//按下列对象适应
	public RectTransform ByObjY;//按下列对象适应
	public Vector2 MinSize;//最小尺寸
	public Vector2 Plus;//尺寸增量
	private RectTransform Self;
	private RectTransform canvas;
	// Use this for initialization
	void Start () {
		Self = GetComponent<RectTransform> ();
		canvas = GameObject.FindGameObjectWithTag ("Canvas").GetComponent<RectTransform> ();

	}
	
	// Update is called once per frame
	void Update () {
		// ByCanvas wins over the object targets and skips the MinSize clamp.
		if (ByCanvas) {
			Self.sizeDelta = new Vector2 (canvas.sizeDelta.x+Plus.x, canvas.sizeDelta.y+Plus.y);
		}else if(ByObjX!=null || ByObjY!=null){
			var size = Self.sizeDelta;
			if (ByObjX != null && ByObjY == null)
				size = new Vector2 (ByObjX.sizeDelta.x + Plus.x, Self.sizeDelta.y);
			if (ByObjY != null && ByObjX == null)
				size = new Vector2 (Self.sizeDelta.x, ByObjY.sizeDelta.y + Plus.y);
			
			if (ByObjY != null && ByObjX != null)
				size = new Vector2 (ByObjX.sizeDelta.x + Plus.x, ByObjY.sizeDelta.y + Plus.y);
			
			// Clamps per axis: a width of 200 from ByObjX with Plus.x 20 gives 220, and a
			// MinSize.x of 300 raises it to 300.
			if (size.x < MinSize.x)
				size = new Vector2 (MinSize.x, size.y);
			if (size.y < MinSize.y)
				size = new Vector2 (size.x, MinSize.y);
			Self.sizeDelta = size;
		}
	}
}
