/*
 * Once the player is more than 150 units past this coin group along z, each frame has an even
 * chance (Range(0,2) gives 0 or 1) of re-enabling all of the group's child coins.
 */
using UnityEngine;

public class coinsVisibleCheck : MonoBehaviour {
	GameObject coinSet;
	float behindPlayerZ;
	// Use this for initialization
	void Start () 
	{
		coinSet = this.gameObject;
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(LoopTrackCs.looptrackCs.Player)
		{
			behindPlayerZ = (LoopTrackCs.looptrackCs.Player.transform.position.z)-150;
			if(behindPlayerZ > this.transform.position.z)
			{
				if(Random.Range(0,2)==1)
				{
					restoreCoins();
				}
			}
		}
	}
	void restoreCoins()
	{
		for(int i=0; i<coinSet.transform.GetChildCount();i++)
		{
			coinSet.transform.GetChild(i).gameObject.SetActive(true);
		}
	}
}
