/*
 * Moves the player between three lanes at x -7, 0 and 7 with the arrow keys, playing a turn
 * animation and returning to the run animation 0.6 s later through a coroutine. Each lane change
 * also kicks the rigidbody upward, and the up arrow adds a jump force. LateUpdate turns the object
 * slowly around the center transform every frame. The Jump coroutine translates up to a maximum
 * height and back down to groundPos, and stops all coroutines on landing.
 */
using UnityEngine;
using System.Collections;

public class playerSetMovement : MonoBehaviour
{


    AnimationManager animationManager;
    public Transform center;
    int turnRight = 0;
    int turnLeft = 0;
    public GameObject L,R,myplayer;
    float force = 1000f;
    float speed = 1f;
    Vector3 axis = Vector3.up;
    public float rotationSpeed=10f;
    Vector3[] positionArray =new Vector3[]{new Vector3(-7,0,0),
                                        new Vector3(0,0,0),
                                        new Vector3(7,0,0)};


	int currentIndex = 1;
    bool InAir;
    float groundHeight;
    Vector3 groundPos;
    public bool inputJump;

    float maxJumpHeight = 10f;
    float jumpSpeed = 7f;
    float fallSpeed = 12f;


    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.RightArrow))
        {

            rigidbody.AddForce(Vector3.up * 20000);

			// The index is clamped to 0..2 so it always indexes positionArray; e.g. pressing right
			// in lane 2 keeps it at 2.
			currentIndex =(currentIndex+1);
			if(currentIndex <=0)
			{
				currentIndex=0;
			}

			if(currentIndex >=2) 
			{
				  
				  currentIndex=2;
			}

            // Each press puts myplayer's local position on the new lane point.
            myplayer.transform.localPosition = positionArray[currentIndex];
            
            AnimationManager.mee.TurnRight();
            // Each press starts its own comeDown, so quick presses each switch back to the run
            // animation 0.6 s after their own turn.
            StartCoroutine("comeDown");
            
        }

		if (Input.GetKeyDown(KeyCode.LeftArrow))
        {



            rigidbody.AddForce(Vector3.up * 20000);
            AnimationManager.mee.TurnLeft();
			
			currentIndex =(currentIndex-1);
			if(currentIndex <=0)
			{
				currentIndex=0;
			}
			 if(currentIndex >=2)
			{
				  
				  currentIndex=2;
			}



            myplayer.transform.localPosition = positionArray[currentIndex];
            StartCoroutine("comeDown");
            
        }
		if (Input.GetKeyDown(KeyCode.UpArrow))
        {
			rigidbody.AddForce(0,force+50,0);

        }
      
        if (InAir)
        {

            // With a factor of 50 × deltaTime, about 0.83 at 60 fps, this drops the object most of
            // 10 units in a single frame.
            transform.position = Vector3.Lerp(transform.position, transform.position + new Vector3(0, -10, 0), 50 * Time.deltaTime);
            InAir = false;
        }
    }
    IEnumerator comeDown()
    {
        yield return new WaitForSeconds(.6f);

        AnimationManager.mee.Run();
    }
    IEnumerator Jump()
    {
        while (true)
        {
           
            if (transform.position.y >= (maxJumpHeight))
            {
                
                inputJump = false;
                
            }

            // Move Player Up Until We Hit Max Jump
            if (inputJump == true)
            {
               
                transform.Translate(Vector3.up * jumpSpeed * Time.smoothDeltaTime);
            }
            // Bring The Player Back To Our Ground Position
            else if (inputJump == false)
            {
                
                transform.Translate(Vector3.down * fallSpeed * Time.smoothDeltaTime);
                if (transform.position.y < groundPos.y)
                {
                    transform.position = groundPos;
                    // Stopping all coroutines on landing also stops any pending comeDown, so a
                    // turn animation in progress is not switched back to run.
                    StopAllCoroutines();
                }
            }
            yield return new WaitForEndOfFrame();
        }
    }


    /// <summary>
    /// Move the player in perticuler direction from str parameter
    /// </summary>
    /// <param name="str">It may be left or right for the movment of player</param>
    void MoveRope(string str)
    {
        if (str == "Left")
        {
            rigidbody.AddForce(new Vector3(-force, 0, 0));
        }
        if (str == "Right")
        {
            rigidbody.AddForce(new Vector3(force, 0, 0));
        }
    }
    void LateUpdate()
    {
        transform.RotateAround(center.position, this.transform.TransformDirection(Vector3.up), -1 * Time.deltaTime);
    }

}
