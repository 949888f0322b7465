using UnityEngine;
using UnityEngine.UI;

public class FPFBadCard : MonoBehaviour
{

    public int card;

    // Use this for initialization
    void Start()
    {
        GetComponent<Image>().sprite = Core.core.PHZSmallCards[card];
    }

    // Update is called once per frame
    void Update()
    {

    }
}
