/*
 * Launches the rigidbody up and sideways from where it started, then after delay seconds a
 * coroutine zeroes its velocity, puts it back at the start and launches it again, so the jump
 * repeats forever.
 */
using UnityEngine;
using System.Collections;

public class jumpingObject : MonoBehaviour
{
    Vector3 startPos;
    public bool ToLeft;
    public int delay = 4;
   
	void Start ()
    {
        startPos = transform.position;
        fishJump();
    }

    IEnumerator restore()
    {
        yield return new WaitForSeconds(delay);
        /// set back the objects postion to start
        rigidbody.velocity = Vector3.zero;
        transform.position = startPos;
        fishJump();

    }

    void fishJump()
    {
        if (!ToLeft)
        {
            rigidbody.AddForce(new Vector3(1000, 2400, 0));
        }
        else
        {
            rigidbody.AddForce(new Vector3(-1000, 2400, 0));
        }
        StartCoroutine(restore());
    }
   
}
