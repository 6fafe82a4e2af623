/*
 * Writes the ads code's log lines through Debug.Log.
 */
using UnityEngine;

public class BribeviaDebug
{
	public static void Log(string message)
	{
		Debug.Log(message);
	}
}
