/*
 * Each fixed step, shows Turn only when this object's name, parsed as a seat number, equals
 * desk.actionTurn.
 */
using UnityEngine;

public class FPFTurn : MonoBehaviour
{
    public GameObject Turn;
    void Start()
    {

    }

    void FixedUpdate()
    {
        if (FPFPlayers.desk != null)
        {
            int seat = int.Parse(name);
            Turn.SetActive(FPFPlayers.desk.actionTurn == seat);
        }
    }
}
