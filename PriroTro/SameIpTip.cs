/*
 * Displays the string passed to Set, a private method reached by message name.
 */
using UnityEngine;
using UnityEngine.UI;

public class SameIpTip : MonoBehaviour
{
    public Text tip;

    void Set(string ips)
    {
        tip.text = ips;
    }
}
