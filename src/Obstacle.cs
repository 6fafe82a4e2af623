using UnityEngine;
using System.Collections;

public class Obstacle : MonoBehaviour {
	Transform player;
	
	float PlayerXpos;
	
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
			PlayerXpos=player.transform.position.z-100;
			
			if((PlayerXpos>transform.position.z))
			{
				RandomX = Random.Range(0, 3);
				
				RandomZ=Random.Range(500, 1000);
				
				transform.position=new Vector3(coinPos[RandomX],transform.position.y,PlayerXpos+RandomZ);
				
			}
		}
	}
	void OnTriggerStay(Collider cols){
		if(cols.tag=="Obstacle"){
			transform.position=transform.position+new Vector3(0,0,30);
		}
		if(cols.tag=="Wood"){
			transform.position=transform.position+new Vector3(0,0,40);
		}
	}
	IEnumerator wait() {
		yield return new WaitForSeconds(1.0f);
		player = LoopTrackCs.looptrackCs.Player;
	}
}
