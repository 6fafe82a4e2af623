/*
 * Counts countDown on screen from 100 to 0: the first step comes after 10 frames, then one every
 * 2 frames, reaching 0 after 208 frames, so timing follows frame rate.
 */
using UnityEngine;

public class forsaveMe : MonoBehaviour {
	public GUIText decrease;
	public static int countDown;
	int stopTimer;
	// Use this for initialization
	void Start () 
	{
		decrease.fontSize = Screen.width/30;
		stopTimer = 10;
		countDown = 100;
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(this.gameObject.activeInHierarchy)
		{
			stopTimer--;
			if(stopTimer==0)
			{
				if(countDown>0 && stopTimer==0)
				{
					countDown--;
					print("hidede : "+countDown);
					decrease.text = countDown.ToString();
				}
				stopTimer = 2;
			}
		}
	}
}
