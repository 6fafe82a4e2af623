/*
 * Spins the object 3 degrees about its Y axis every frame, so its speed follows the frame rate.
 */
using UnityEngine;

public class rotateKey : MonoBehaviour {

	// Use this for initialization
	void Start () {

     
	}
	
	// Update is called once per frame
	void Update () 
    {
        this.transform.Rotate(0, 3, 0);
	}
}
