/*
 * Turns the camera each frame to face target, easing the rotation. It never changes the camera's
 * position.
 */
using UnityEngine;

public class PlayerCamera : MonoBehaviour {
	
	public Transform target;
	
	public  float distance = 15.0f;
	
	public  float height = 5.0f;
	
	public  float heightDamping = 3f;
	
	public  float rotationDamping = 3f;

	public float smooth1 = 6f; 
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {

		if (target) {
			SmoothLookAt ();
		}
		
		
	}
	
	void SmoothLookAt(){
		
		Vector3 relPlayerPosition = target.position - transform.position;
		
		Quaternion lookAtRotation = Quaternion.LookRotation( relPlayerPosition, Vector3.up );
		
		// The factor is the fraction of the remaining turn per frame; smooth1 6 at 60 fps closes
		// about 10%.
		transform.rotation = Quaternion.Lerp (transform.rotation ,lookAtRotation, smooth1 * Time.deltaTime);
	}
}
