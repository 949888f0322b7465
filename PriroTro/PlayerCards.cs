/*
 * Rebuilds this object's card display from the hand of the player whose number is the parent's
 * name, cloning child 0 as a template for each group that FPF.CardsRuler returns.
 */
using UnityEngine;
using System.Collections.Generic;

public class PlayerCards : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void ReFresh(){
        // The parent's name must parse as an integer, or int.Parse throws.
        int player = int.Parse(transform.parent.name);
        Dictionary<int,List<int>> dic = FPF.CardsRuler(FPFPlayers.GetPlayer(player).handCards);
        //开始排序显示
        //清空layout
        for (int i = 1; i < transform.childCount; i++)
            GameObject.Destroy(transform.GetChild(i).gameObject);
        foreach (var item in dic)
        {
            // Clearing starts at index 1, so child 0 survives as this template.
            GameObject groupCards = GameObject.Instantiate(transform.GetChild(0).gameObject);
            for (int i = 0; i < item.Value.Count; i++)
            {
                // The template needs a child named "0", "1" and so on for every card in the group.
                groupCards.transform.FindChild(i.ToString()).GetComponent<FPFViewCard>().card = item.Value[i];
                groupCards.transform.FindChild(i.ToString()).gameObject.SetActive(true);
            }
            groupCards.transform.SetParent(transform, false);
            groupCards.SetActive(true);
        }
    }
}
