/*
 * Remaining-deck counter. Init sets the count at once. After that, whenever the static LeftCards
 * drops below the shown count, Update counts down one per frame to match and resizes the pile.
 */
using UnityEngine;
using UnityEngine.UI;

public class Paidun : MonoBehaviour {

	public static int LeftCards = 80;
	public Text lefttxt;
	int left = 80;

	void OnEnable()
	{
	}

	public void Init(int num)
	{
		left = num;
		LeftCards = num;
		lefttxt.text = num.ToString();
		// The height is 56 plus up to 44; for example, 40 cards give 78.
		GetComponent<RectTransform>().sizeDelta = new Vector2(256,56 + (((float)left) / 80) * 44 );
	}

    void Update()
    {
        // Only counts down; a raise of LeftCards is ignored until Init runs again. At zero the
        // height becomes 0.
        if (left > LeftCards)
        {
            left--;
            lefttxt.text = left.ToString();
            GetComponent<RectTransform>().sizeDelta = new Vector2(256, 56 + (((float)left) / 80) * 44);
            if (left == 0)
            {
                GetComponent<RectTransform>().sizeDelta = new Vector2(256, 0);
            }
        }
    }
}
