/*
 * Small working replacement for the iTween plug-in, written from its callers: MoveTo, ScaleTo,
 * RotateTo, FadeTo and FadeFrom with Hash-style arguments (x, y, z, alpha/a, time, delay, easetype,
 * onComplete, onCompleteTarget). Each tween is an iTween component on its object, driven by
 * Time.deltaTime in Update; keys and ease names are read without regard to case.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class iTween : MonoBehaviour
{
	enum Kind { Move, Scale, Rotate, Fade }

	// Running tweens, so a new tween can replace one of the same kind on the same object.
	static List<iTween> running = new List<iTween>();

	Kind kind;
	GameObject target;
	float delay;
	float time = 1f;
	string easeType = "easeoutexpo";
	string onComplete;
	GameObject onCompleteTarget;

	bool[] hasAxis = new bool[3];
	float[] endAxis = new float[3];
	float[] startAxis = new float[3];
	bool hasAlpha;
	float endAlpha;
	float startAlpha;

	float elapsed;
	bool started;
	bool stopped;

	public static Hashtable Hash(params object[] args)
	{
		Hashtable table = new Hashtable();
		// An odd last argument is dropped here, whereas iTween's own Hash logs an error and
		// returns null on an odd count.
		for (int i = 0; i + 1 < args.Length; i += 2)
			table[args[i]] = args[i + 1];
		return table;
	}

	public static void MoveTo(GameObject target, Hashtable args)
	{
		Launch(target, args, Kind.Move);
	}

	public static void ScaleTo(GameObject target, Hashtable args)
	{
		Launch(target, args, Kind.Scale);
	}

	public static void RotateTo(GameObject target, Hashtable args)
	{
		Launch(target, args, Kind.Rotate);
	}

	/// <summary>
	/// This stub fades only this object's GUITexture or renderer, whereas iTween's FadeTo also
	/// fades the object's children unless includechildren is false.
	/// </summary>
	public static void FadeTo(GameObject target, Hashtable args)
	{
		Launch(target, args, Kind.Fade);
	}

	public static void FadeFrom(GameObject target, Hashtable args)
	{
		iTween tween = Launch(target, args, Kind.Fade);
		if (tween == null || !tween.hasAlpha)
			return;
		// Start from the given alpha now and tween back to the alpha the object had.
		float from = tween.endAlpha;
		tween.endAlpha = GetAlpha(target);
		SetAlpha(target, from);
	}

	static iTween Launch(GameObject target, Hashtable args, Kind kind)
	{
		if (target == null)
			return null;
		for (int i = running.Count - 1; i >= 0; i--)
		{
			iTween old = running[i];
			if (old == null || old.target == null)
			{
				// Its object went away with a level load.
				running.RemoveAt(i);
				continue;
			}
			if (old.target == target && old.kind == kind)
			{
				old.Stop();
				Destroy(old);
			}
		}
		iTween tween = target.AddComponent<iTween>();
		tween.target = target;
		tween.kind = kind;
		tween.Read(args);
		running.Add(tween);
		return tween;
	}

	void Read(Hashtable args)
	{
		if (args == null)
			return;
		foreach (DictionaryEntry entry in args)
		{
			if (entry.Key == null)
				continue;
			object value = entry.Value;
			// Keys other than these, such as islocal, looptype or oncompleteparams, are ignored in
			// this stub, whereas iTween acts on them.
			switch (entry.Key.ToString().ToLowerInvariant())
			{
				case "x": SetAxis(0, value); break;
				case "y": SetAxis(1, value); break;
				case "z": SetAxis(2, value); break;
				case "alpha":
				case "a":
					hasAlpha = true;
					endAlpha = System.Convert.ToSingle(value);
					break;
				case "time": time = System.Convert.ToSingle(value); break;
				case "delay": delay = System.Convert.ToSingle(value); break;
				case "easetype":
					if (value != null)
						easeType = value.ToString().ToLowerInvariant();
					break;
				case "oncomplete":
					onComplete = value as string;
					break;
				case "oncompletetarget":
					onCompleteTarget = value as GameObject;
					break;
			}
		}
	}

	void SetAxis(int axis, object value)
	{
		hasAxis[axis] = true;
		endAxis[axis] = System.Convert.ToSingle(value);
	}

	void Stop()
	{
		stopped = true;
		running.Remove(this);
	}

	void Update()
	{
		if (stopped)
			return;
		elapsed += Time.deltaTime;
		if (!started)
		{
			if (elapsed < delay)
				return;
			elapsed -= delay;
			started = true;
			TakeStart();
		}
		bool done = time <= 0f || elapsed >= time;
		float e = done ? 1f : Ease(easeType, elapsed / time);
		Apply(e);
		if (done)
			Complete();
	}

	void TakeStart()
	{
		Vector3 v;
		switch (kind)
		{
			case Kind.Move:
				v = transform.position;
				break;
			case Kind.Scale:
				v = transform.localScale;
				break;
			case Kind.Rotate:
				v = transform.eulerAngles;
				break;
			default:
				startAlpha = GetAlpha(gameObject);
				return;
		}
		startAxis[0] = v.x;
		startAxis[1] = v.y;
		startAxis[2] = v.z;
		if (kind == Kind.Rotate)
		{
			// Aim each axis the short way round.
			for (int i = 0; i < 3; i++)
				endAxis[i] = startAxis[i] + ShortAngle(endAxis[i] - startAxis[i]);
		}
	}

	void Apply(float e)
	{
		if (kind == Kind.Fade)
		{
			if (hasAlpha)
				SetAlpha(gameObject, startAlpha + (endAlpha - startAlpha) * e);
			return;
		}
		Vector3 v;
		if (kind == Kind.Move)
			v = transform.position;
		else if (kind == Kind.Scale)
			v = transform.localScale;
		else
			v = transform.eulerAngles;
		if (hasAxis[0]) v.x = startAxis[0] + (endAxis[0] - startAxis[0]) * e;
		if (hasAxis[1]) v.y = startAxis[1] + (endAxis[1] - startAxis[1]) * e;
		if (hasAxis[2]) v.z = startAxis[2] + (endAxis[2] - startAxis[2]) * e;
		if (kind == Kind.Move)
			transform.position = v;
		else if (kind == Kind.Scale)
			transform.localScale = v;
		else
			transform.rotation = Quaternion.Euler(v.x, v.y, v.z);
	}

	void Complete()
	{
		Stop();
		if (!string.IsNullOrEmpty(onComplete))
		{
			GameObject receiver = onCompleteTarget != null ? onCompleteTarget : gameObject;
			receiver.SendMessage(onComplete);
		}
		Destroy(this);
	}

	static float ShortAngle(float delta)
	{
		delta %= 360f;
		if (delta > 180f)
			delta -= 360f;
		else if (delta < -180f)
			delta += 360f;
		return delta;
	}

	static float GetAlpha(GameObject go)
	{
		if (go.guiTexture != null)
			return go.guiTexture.color.a;
		if (go.renderer != null)
			return go.renderer.material.color.a;
		return 1f;
	}

	static void SetAlpha(GameObject go, float alpha)
	{
		if (go.guiTexture != null)
		{
			Color c = go.guiTexture.color;
			c.a = alpha;
			go.guiTexture.color = c;
		}
		else if (go.renderer != null)
		{
			Color c = go.renderer.material.color;
			c.a = alpha;
			go.renderer.material.color = c;
		}
	}

	// Penner easing curves on t in [0, 1], going from 0 to 1.
	static float Ease(string name, float t)
	{
		switch (name)
		{
			case "easeincubic":
				return t * t * t;
			case "easeoutquint":
				t -= 1f;
				return t * t * t * t * t + 1f;
			case "easeinoutquint":
				if (t < 0.5f)
					return 16f * t * t * t * t * t;
				t -= 1f;
				return 16f * t * t * t * t * t + 1f;
			case "easeinoutcirc":
				t *= 2f;
				if (t < 1f)
					return -0.5f * (Mathf.Sqrt(1f - t * t) - 1f);
				t -= 2f;
				return 0.5f * (Mathf.Sqrt(1f - t * t) + 1f);
			case "easeoutexpo":
				if (t >= 1f)
					return 1f;
				return 1f - Mathf.Pow(2f, -10f * t);
			case "easeoutelastic":
				if (t <= 0f)
					return 0f;
				if (t >= 1f)
					return 1f;
				float p = 0.3f;
				float s = p / 4f;
				return Mathf.Pow(2f, -10f * t) * Mathf.Sin((t - s) * (2f * Mathf.PI) / p) + 1f;
			default:
				return t;
		}
	}
}
