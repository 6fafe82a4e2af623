/*
 * Switches the runner's Animator between the turn and run flags; a turn clears Run and Run clears
 * the turns. Reached through the static mee.
 */
using UnityEngine;

public class AnimationManager : MonoBehaviour
{
	public static AnimationManager mee;
	Animator animator;

	void Awake()
	{
		mee = this;
		animator = GetComponent<Animator>();
	}

	public void TurnRight()
	{
		animator.SetBool("Run", false);
		animator.SetBool("RightTurn", true);
	}

	public void TurnLeft()
	{
		animator.SetBool("Run", false);
		animator.SetBool("LeftTurn", true);
	}

	public void Run()
	{
		animator.SetBool("RightTurn", false);
		animator.SetBool("LeftTurn", false);
		animator.SetBool("Run", true);
	}
}
