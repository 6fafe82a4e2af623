/*
 * Steers a rigidbody sideways by physics force, from either the device's tilt or buttons.
 * FixedUpdate reads the accelerometer every physics step and, in tilt mode, pushes by the tilt
 * times twice the base force. Arrow keys call MoveRope in either mode. OnGUI shows the raw tilt
 * value and toggles the mode, and in button mode it offers held on-screen buttons that also call
 * MoveRope.
 */
using UnityEngine;

public class playerControl : MonoBehaviour
{
    float turning;
    bool isTiltMode = true;
    float force = 60f;
    float speed = 5.0f;
    float clampBorderOffset = 1;


    // Use this for initialization
    void Start()
    {
    }

    void FixedUpdate()
    {
        turning = Input.acceleration.x;

        if (isTiltMode)
        {
            // e.g. a tilt of 0.5 pushes with 0.5 × 60 × 2 = 60, the same force as one held arrow
            // key gives per step.
            rigidbody.AddForce(new Vector3(turning * force * 2, 0, 0));
        }

        if (Input.GetKey(KeyCode.RightArrow))
        {

            MoveRope("Right");
        }
        if (Input.GetKey(KeyCode.LeftArrow))
        {
            MoveRope("Left");
        }
        if (Input.GetKey(KeyCode.DownArrow))
        {
            // The down arrow destroys the hinge joint holding the body, so it is no longer pinned
            // by that joint.
            Destroy(gameObject.hingeJoint);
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

    void OnTriggerEnter(Collider other)
    {
        if (other.tag == string.Empty)
        {
          
        }
    }
	void OnGUI()
	{
		GUI.Label (new Rect (0, 0, 100, 100), "AccX: "+ Input.acceleration.x);


		if (isTiltMode) {
			if (GUI.Button (new Rect (0, 0, 100, 50), "ButtonsMode")) {
				isTiltMode = false;
			}

		} else {
			if (GUI.Button (new Rect (100, 0, 100, 50), "TiltMode")) {
				isTiltMode = true;
			}

			// RepeatButton returns true on each GUI event while it is held, so force is added for
			// as long as the finger stays down, not once per physics step.
			if (GUI.RepeatButton (new Rect (Screen.width - 100, Screen.height - 100, 100, 50), "Right")) {
				MoveRope("Right");
			}
			if (GUI.RepeatButton (new Rect (0, Screen.height - 100, 100, 50), "Left")) {
				MoveRope("Left");
			}

		}



	}

    /// <summary>
    /// keep the object under the view of camer by a distance
    /// </summary>
    /// <param name="rig"></param>
    void ClampObjectIntoView(Rigidbody rig)
    {
        // Converts the viewport's left and right edges to world x at the body's depth, then keeps
        // the body one offset inside them.
        float clampMin = Camera.main.ViewportToWorldPoint(new Vector3(0,
                             0, rig.position.z - Camera.main.transform.position.z)).x;
        float clampMax = Camera.main.ViewportToWorldPoint(new Vector3(1,
                          0, rig.position.z - Camera.main.transform.position.z)).x;

        if (rig.position.x < clampMin + clampBorderOffset)
        {
            rig.velocity = new Vector3(0, rig.velocity.y, rig.velocity.z);

            rig.position = new Vector3(clampMin + clampBorderOffset, rig.position.y, rig.position.z);
            
        }
        else if (rig.position.x > clampMax - clampBorderOffset)
        {
            rig.velocity = new Vector3(0, rig.velocity.y, rig.velocity.z);

            rig.position = new Vector3(clampMax - clampBorderOffset,rig.position.y ,  rig.position.z);
        }
    }

}
