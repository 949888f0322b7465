/*
 * Shows a seated player's desk and accumulated xi counts, and stays blank until the desk holds at
 * least three players.
 */
using UnityEngine;
using UnityEngine.UI;

public class FPFXi : MonoBehaviour {
    public Text xi;
    MyClasses.FPFPlayer player;

	void Start () {
	
	}

    void FixedUpdate()
    {
        if(FPFPlayers.desk.players.Count < 3)
        {
            xi.text = string.Empty;
            return;
        }
        if (player == null)
        {
            // The object's name must parse as a number. The lookup runs once, so the text first
            // updates on the next tick.
            player = FPFPlayers.GetPlayer(int.Parse(name));
        }
        else
        {
            xi.text = "桌面 <color=white>" + player.currentXi + "</color> 息  累积 <color=white>" + player.gaoXi + "</color> 息";
        }
    }
}
