/*
 * Loops a character's Animator between idle and jump. Two seconds after Start it sets IsIdle true,
 * and from then on IdleNow and JumpNow schedule each other by name every two seconds, flipping the
 * flag each time.
 */
using UnityEngine;

// -----------------------------------------------
/// <summary>
/// Player Animation Controller
/// </summary>
// ----------------------------------------------
public class TempleCastlePlayerAnimationScript : MonoBehaviour {
	
	protected Animator animator;
	
	void Start () {
		
		animator = GetComponent<Animator>();
		if(!IsInvoking("IdleNow"))
		{
			Invoke ("IdleNow",2.0f);
		}

	}
	
	
	void Update ()
	{

	}

	private void IdleNow()
	{
		animator.SetBool("IsIdle", true);
		if(!IsInvoking("JumpNow"))
		{
			Invoke ("JumpNow",2.0f);
		}
		
	}

	private void JumpNow()
	{
		animator.SetBool("IsIdle", false);
		if(!IsInvoking("IdleNow"))
		{
			Invoke ("IdleNow",2.0f);
		}

	}
 
	
}
