/*
 * Loops an Animator between jumping and running by flipping IsJumping every two seconds. Two
 * seconds after Start, JumpNow sets it, and from then on JumpNow and RunNow schedule each other by
 * name through Invoke.
 */
using UnityEngine;

// -----------------------------------------------
/// <summary>
/// Trial Controller
/// </summary>
// -----------------------------------------------
public class TrialController : MonoBehaviour {

	protected Animator animator;

	void Start ()
	{
		animator = GetComponent<Animator>();
		if(!IsInvoking("JumpNow"))
		{
			Invoke ("JumpNow",2.0f);
		}
		
	}
	
	
	void Update ()
	{

	}

	private void JumpNow()
	{
		animator.SetBool("IsJumping", true);
		if(!IsInvoking("RunNow"))
		{
			Invoke ("RunNow",2.0f);
		}
		
	}

	private void RunNow()
	{
		animator.SetBool("IsJumping", false);
		if(!IsInvoking("JumpNow"))
		{
			Invoke ("JumpNow",2.0f);
		}

	}
}
