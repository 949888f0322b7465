/*
 * Animates one spacer's preferredWidth. Open is called each frame a drag wants this gap, and it
 * grows the width by 300 units per second up to 60 while the container's total spacer width is
 * under 60. Each call resets closeT to 2. Once calls stop, Update counts closeT below zero and
 * then shrinks the width at the same rate.
 */
using UnityEngine;
using UnityEngine.UI;

public class caseXChild : MonoBehaviour
{
    float openT = 0;
    float Max = 60;
    int closeT = 2;
    void Start()
    {

    }
    void Update()
    {
        if (GetComponent<LayoutElement>().preferredWidth > 0)
        {
            closeT--;
            if (closeT < 0)
            {
                openT = 0;
                GetComponent<LayoutElement>().preferredWidth = Mathf.Clamp(GetComponent<LayoutElement>().preferredWidth - Time.deltaTime * 300, 0, 60);
            }
        }
    }
    void Resizing(float value)
    {
        GetComponent<LayoutElement>().preferredWidth = value;
    }
    void MaxToMin()
    {
        transform.parent.GetComponent<PHZcaseX>().ING = false;
    }
    void MinToMax()
    {
        transform.parent.GetComponent<PHZcaseX>().ING = false;
    }
    public void Open(float allx)
    {
        openT += Time.deltaTime;
        // Growth begins only after more than 0.02 seconds of accumulated Open calls; Update resets
        // openT to 0 while closing.
        if (openT > 0.02f && allx < Max)
        {
            if (GetComponent<LayoutElement>().preferredWidth < Max)
            {
                GetComponent<LayoutElement>().preferredWidth = Mathf.Clamp(GetComponent<LayoutElement>().preferredWidth + Time.deltaTime * 300, 0, 60);
            }
            else
                GetComponent<LayoutElement>().preferredWidth = Max;
        }
        closeT = 2;
    }
}
