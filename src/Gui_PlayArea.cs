/*
 * The play area's script: counts the run's coins and holds the pause flag, reached through the
 * static mee and gui, both set to this object.
 */
using UnityEngine;

public class Gui_PlayArea : MonoBehaviour
{
	public static Gui_PlayArea mee;
	public static Gui_PlayArea gui;
	public static bool gamePause;
	public int Coins;

	void Awake()
	{
		mee = this;
		gui = this;
	}
}
