/*
 * Recycles an obstacle ahead of the player. When it falls more than 100 units behind on z, it
 * jumps to a random lane and further ahead. It does nothing until the player is fetched after 1 s.
 */
using UnityEngine;
using System.Collections;

public class Obstacle : MonoBehaviour {
	Transform player;
	
	float behindPlayerZ;
	
	int RandomX;
	
	float RandomZ;
	
	int[] coinPos=new int[3]{
		10,0,-10
	};
	void Start () {
		StartCoroutine(wait());
	}		
	
	void Update () 
	{
		if(player)
		{
			behindPlayerZ=player.transform.position.z-100;
			
			if(behindPlayerZ>transform.position.z)
			{
				RandomX = Random.Range(0, 3);
				
				// Integer Range excludes its maximum, so lanes are 0..2 and offsets 500..999; with
				// the player at z 400 the obstacle lands at 800..1299.
				RandomZ=Random.Range(500, 1000);
				
				transform.position=new Vector3(coinPos[RandomX],transform.position.y,behindPlayerZ+RandomZ);
				
			}
		}
	}
	void OnTriggerStay(Collider other){
		if(other.tag=="Obstacle"){
			// Applied on each physics step while overlapping, pushing it 30 units forward for
			// Obstacle and 40 for Wood.
			transform.position=transform.position+new Vector3(0,0,30);
		}
		if(other.tag=="Wood"){
			transform.position=transform.position+new Vector3(0,0,40);
		}
	}
	IEnumerator wait() {
		yield return new WaitForSeconds(1.0f);
		player = LoopTrackCs.looptrackCs.Player;
	}
}
