/*
 * Small working replacement for the AutoFade plug-in, written from its callers: LoadLevel fades to
 * a colour, loads the level, then fades back. It draws nothing itself; the colour and its alpha
 * are kept in CurrentColor for a host to read.
 */
using UnityEngine;
using System.Collections;

public class AutoFade : MonoBehaviour
{
	public static AutoFade Current { get; private set; }

	public Color CurrentColor;

	public static void LoadLevel(string level, float fadeOutTime, float fadeInTime, Color color)
	{
		if (Current != null)
			return;
		GameObject go = new GameObject("AutoFade");
		DontDestroyOnLoad(go);
		AutoFade fade = go.AddComponent<AutoFade>();
		Current = fade;
		color.a = 0f;
		fade.CurrentColor = color;
		fade.StartCoroutine(fade.Fade(level, fadeOutTime, fadeInTime));
	}

	IEnumerator Fade(string level, float fadeOutTime, float fadeInTime)
	{
		float t = 0f;
		while (t < fadeOutTime)
		{
			CurrentColor.a = t / fadeOutTime;
			yield return null;
			t += Time.deltaTime;
		}
		CurrentColor.a = 1f;
		// The level is replaced at the end of this frame; the fade back starts fully covered.
		Application.LoadLevel(level);
		t = 0f;
		while (t < fadeInTime)
		{
			CurrentColor.a = 1f - t / fadeInTime;
			yield return null;
			t += Time.deltaTime;
		}
		CurrentColor.a = 0f;
		Current = null;
		Destroy(gameObject);
	}
}
