// The host's hands: taps, swipes and waiting, given through the engine stand-in's input.
using System;
using UnityEngine;

public static class Host
{
	public static void Press(Vector2 at)
	{
		Engine.MousePosition = at;
		Engine.MouseHeld = true;
		Engine.Frame();
	}

	public static void Release()
	{
		Engine.MouseHeld = false;
		Engine.Frame();
	}

	public static void Tap(Vector2 at)
	{
		Press(at);
		Release();
	}

	public static void Swipe(Vector2 from, Vector2 to)
	{
		Press(from);
		Engine.MousePosition = to;
		Engine.Frame();
		Release();
	}

	// The centre of a GUI texture's screen rect.
	public static Vector2 Centre(string guiTexture)
	{
		Rect r = GameObject.Find(guiTexture).guiTexture.GetScreenRect();
		return new Vector2(r.x + r.width / 2, r.y + r.height / 2);
	}

	// Where a world point shows on the main camera's screen (the camera looks straight ahead).
	public static Vector2 OnScreen(Vector3 world)
	{
		Camera cam = Camera.main;
		Vector3 d = Quaternion.Inverse(cam.transform.rotation) * (world - cam.transform.position);
		float t = (float)Math.Tan(cam.fieldOfView * Mathf.Deg2Rad / 2) * d.z;
		return new Vector2((d.x / (t * cam.aspect) + 1) / 2 * Screen.width, (d.y / t + 1) / 2 * Screen.height);
	}

	public static bool RunUntil(Func<bool> done, float seconds)
	{
		for (float t = 0; t < seconds; t += 1 / 60f)
		{
			if (done()) return true;
			Engine.Frame();
		}
		return done();
	}

	static readonly System.Collections.Generic.HashSet<BoxCollider> touching = new System.Collections.Generic.HashSet<BoxCollider>();

	// The physics engine's part: sends OnTriggerEnter to a when its box comes to overlap one of the
	// scene's trigger boxes.
	public static void Contacts(GameObject a)
	{
		foreach (BoxCollider other in Scenes.Triggers)
		{
			bool now = other && other.gameObject.activeInHierarchy && other.enabled && Overlap(a.GetComponent<BoxCollider>(), other);
			if (now && touching.Add(other)) a.SendMessage("OnTriggerEnter", other);
			if (!now) touching.Remove(other);
		}
	}

	static bool Overlap(BoxCollider a, BoxCollider b)
	{
		Vector3 pa = a.transform.position + a.center, pb = b.transform.position + b.center;
		Vector3 sa = Vector3.Scale(a.size, a.transform.lossyScale), sb = Vector3.Scale(b.size, b.transform.lossyScale);
		return Math.Abs(pa.x - pb.x) * 2 < sa.x + sb.x && Math.Abs(pa.y - pb.y) * 2 < sa.y + sb.y && Math.Abs(pa.z - pb.z) * 2 < sa.z + sb.z;
	}
}
