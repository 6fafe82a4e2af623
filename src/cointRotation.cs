/*
 * Spins a coin by a random 1.2 to 1.6 degrees per frame about x. While the magnet is on, it also
 * pulls the coin toward the player once within 30 units. The player is cached two seconds after
 * Start by a coroutine reading SmoothFollowCs.mee, so the magnet has no effect before then.
 * Touching the player puts the coin back at its starting local position.
 */
using UnityEngine;
using System.Collections;
public class cointRotation : MonoBehaviour {

	float rotVal;
	public static bool magnetEnabled;
	Transform player;
	float range;
	Vector3 oldPos;
	int magDelay;
	public AudioClip ac;
	// Use this for initialization
	void Start () 
	{
		StartCoroutine(wait("start"));
		rotVal = Random.Range(1.2f,1.6f);
		oldPos = this.transform.localPosition;
	}
	
	// Update is called once per frame
	void Update () 
	{
		this.transform.Rotate(rotVal,0,0);
		if(PlyerMStright.magnetEnabled && player)
		{
			SmoothFollowCs.mee.magnetIcon.transform.position = player.position+new Vector3(0,6,0);
			range = Vector3.Distance(player.position,this.transform.position);
			if(range < 30)
			{
				// The goal keeps y fixed at -2 and moves at up to 200 units per second.
				this.transform.position = Vector3.MoveTowards(this.transform.position,new Vector3(player.position.x,-2,player.position.z),Time.deltaTime * 200);
			}
		}
	}
	void OnEnabled()
	{

	}
	void OnTriggerEnter(Collider other)
	{
		if(other.tag =="Player")
		{	
			print("mmmmmmmmmmmmmmmmmmmm");
			this.transform.localPosition = oldPos;
		}
		else
		{
		}
	}
	IEnumerator wait(string str)
	{
		yield return new WaitForSeconds(2);
		if(str == "start")
		{
			player = SmoothFollowCs.mee.target.transform;
		}
		if(str == "resetPos")
		{
			print("restor coin Pos");
			this.transform.position = oldPos;

		}
		if(str =="magnetDelay")
		{
			print("magnetDisable");

		}
	}
}
