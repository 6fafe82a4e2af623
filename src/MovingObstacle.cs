/*
 * Moves an object along its waypoints at speed units per second, heading for one target at a time.
 * Once within waypointRadius it advances to the next target. After the last one it wraps to 0 and
 * disables itself unless loop is set. Arrival checks wait 0.1 s, though movement toward waypoint 0
 * starts at once.
 */
using UnityEngine;
using System.Collections;

public class MovingObstacle : MonoBehaviour {

	public Transform[] waypoints;
	public bool loop;
	private Vector3 currentHeading;
	private Vector3 targetHeading;
	private int targetwaypoint;
	private Transform _transform;

	public float waypointRadius=1;
	public float speed =2;
	bool isstart;
	
	void Start () {
		StartCoroutine(wait());
		_transform = transform;
		targetwaypoint =0;
		isstart = false;
	}
	
	void Update () {
	

		if(isstart==true && Vector3.Distance(_transform.position,waypoints[targetwaypoint].position)<=waypointRadius){
			targetwaypoint++;
			if(targetwaypoint >= waypoints.Length){
				targetwaypoint=0;
				// MoveTowards below still runs this frame toward waypoint 0, then Update stops.
				if(!loop)
					enabled =false;
			}
		}


		// The step is capped at the remaining distance; at speed 2 and 60 fps it is about 0.033
		// units.
		_transform.position = Vector3.MoveTowards(_transform.position,waypoints[targetwaypoint].position,Time.deltaTime*speed);
	}


	

	
	public void OnDrawGizmos(){
		
		if(waypoints==null)
			return;
		for(int i = 0; i < waypoints.Length;i++){
			Gizmos.color =new Color(0.9f,0,0,0.3f);
			
			Gizmos.DrawSphere(waypoints[i].position,waypointRadius);
			
			Gizmos.color = Color.red;
			
			var pos = waypoints[i].position;
			
			// Lines join consecutive waypoints only; the last is not linked back to the first.
			if(i > 0){
				
				
				var prev = waypoints[i-1].position;

				Gizmos.DrawLine(prev,pos);
			}
			
		}
		
		
	}

	IEnumerator wait() {
		yield return new WaitForSeconds(0.1f);
		isstart = true;
	}

}
