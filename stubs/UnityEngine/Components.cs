// A plain stand-in for the Unity engine, which can't run here (see README.md): the components the
// scripts use. Each holds what it is given; cameras, GUI textures and colliders also do their sums.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public float fieldOfView = 60;
		public bool orthographic;
		public float orthographicSize = 5;
		public float aspect { get { return (float)Screen.width / Screen.height; } }

		public static Camera main
		{
			get
			{
				return Engine.objects.Where(g => g.tag == "MainCamera" && g.activeInHierarchy)
					.Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c && c.enabled);
			}
		}

		Vector3 Local(float vx, float vy, float depth)
		{
			if (orthographic) return new Vector3((2 * vx - 1) * orthographicSize * aspect, (2 * vy - 1) * orthographicSize, depth);
			float t = (float)Math.Tan(fieldOfView * Mathf.Deg2Rad / 2) * depth;
			return new Vector3((2 * vx - 1) * t * aspect, (2 * vy - 1) * t, depth);
		}

		public Ray ScreenPointToRay(Vector3 position)
		{
			Vector3 local = Local(position.x / Screen.width, position.y / Screen.height, 1);
			if (orthographic) return new Ray(transform.position + transform.rotation * new Vector3(local.x, local.y, 0), transform.forward);
			return new Ray(transform.position, transform.rotation * local);
		}

		public Vector3 ViewportToWorldPoint(Vector3 position)
		{
			return transform.position + transform.rotation * Local(position.x, position.y, position.z);
		}
	}

	public class GUITexture : Behaviour
	{
		public Texture texture;
		public Color color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
		public Rect pixelInset;

		public Rect GetScreenRect()
		{
			Vector3 p = transform.position, s = transform.localScale;
			return new Rect(p.x * Screen.width + pixelInset.x, p.y * Screen.height + pixelInset.y,
				pixelInset.width + s.x * Screen.width, pixelInset.height + s.y * Screen.height);
		}
		public bool HitTest(Vector3 screenPosition) { return GetScreenRect().Contains(screenPosition); }
	}

	public class GUIText : Behaviour
	{
		public string text = string.Empty;
		public int fontSize;
	}

	public class TextMesh : Component
	{
		public string text = string.Empty;
	}

	public class Material : Object
	{
		public Texture mainTexture;
		public Color color = Color.white;
		internal Material Copy() { return (Material)MemberwiseClone(); }
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material material = new Material();
		internal override Component Copy()
		{
			Renderer copy = (Renderer)base.Copy();
			copy.material = material != null ? material.Copy() : null;
			return copy;
		}
	}

	public class AudioClip : Object { }

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1;
		public bool loop;
		public bool isPlaying { get; private set; }
		/// <summary>
		/// Here isPlaying turns true on Play with a clip and then stays true. In Unity it goes
		/// false once a clip that doesn't loop has finished.
		/// </summary>
		public void Play() { isPlaying = clip != null; }
		/// <summary>
		/// PlayOneShot does nothing in this stub. Unity plays the given clip once on this source.
		/// </summary>
		public void PlayOneShot(AudioClip clip) { }
	}

	public class Animator : Behaviour
	{
		Dictionary<string, bool> bools = new Dictionary<string, bool>();
		public float speed = 1;
		/// <summary>
		/// Any name is kept here, and a name never set reads false. Unity knows only the parameters
		/// its animator controller defines, and warns about any others.
		/// </summary>
		public void SetBool(string name, bool value) { bools[name] = value; }
		public bool GetBool(string name) { bool v; return bools.TryGetValue(name, out v) && v; }
		internal override Component Copy()
		{
			Animator copy = (Animator)base.Copy();
			copy.bools = new Dictionary<string, bool>(bools);
			return copy;
		}
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public bool useGravity = true;
		public bool isKinematic;
		public float mass = 1;
		internal Vector3 force;
		public Vector3 position { get { return transform.position; } set { transform.position = value; } }
		public void AddForce(Vector3 f) { force += f; }
		public void AddForce(float x, float y, float z) { AddForce(new Vector3(x, y, z)); }
	}

	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;
		internal virtual void Box(out Vector3 min, out Vector3 max)
		{
			min = max = transform.position;
		}
	}

	public class BoxCollider : Collider
	{
		public Vector3 center = Vector3.zero;
		public Vector3 size = Vector3.one;
		internal override void Box(out Vector3 min, out Vector3 max)
		{
			Vector3 s = transform.lossyScale;
			Vector3 c = transform.position + Vector3.Scale(center, s);
			Vector3 half = new Vector3(Math.Abs(size.x * s.x), Math.Abs(size.y * s.y), Math.Abs(size.z * s.z)) / 2;
			min = c - half;
			max = c + half;
		}
	}

	public class HingeJoint : Component { }

	public class ParticleEmitter : Component
	{
		public bool emit;
	}

	// What a physics contact hands to OnCollisionEnter; a host makes one with the other object.
	public class Collision
	{
		public readonly GameObject gameObject;
		public Collision(GameObject other) { gameObject = other; }
	}
}
