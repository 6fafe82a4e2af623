/*
 * The booster pickup; the track sets checkRayCast when it places a magnet or key ahead.
 */
using UnityEngine;

public class Booster : MonoBehaviour
{
	public static bool checkRayCast;
}
