/*
 * Plain stand-in for the AdMob Android plug-in: no ads are shown. Each call is logged and kept in
 * public static fields so a host can see which interstitials were requested and how often one was
 * displayed.
 */
using UnityEngine;
using System.Collections.Generic;

public class AdMobAndroid
{
	public static List<string> Requests = new List<string>();
	public static int Displayed;

	public static void requestInterstital(string adUnitId)
	{
		Requests.Add(adUnitId);
		Debug.Log("AdMobAndroid.requestInterstital(" + adUnitId + ")");
	}

	public static void displayInterstital()
	{
		Displayed++;
		Debug.Log("AdMobAndroid.displayInterstital() #" + Displayed);
	}
}
