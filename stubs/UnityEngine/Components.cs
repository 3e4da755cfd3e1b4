// Stand-in for Unity: the built-in components the game's scripts use, and the few physics rules they rest on.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Texture : Object { }

	public class GUIStyle
	{
		public string name;
	}

	public class Renderer : Component
	{
		public bool enabled = true;
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		bool kinematic;
		// Making a body kinematic drops its velocity, as in Unity.
		public bool isKinematic { get { return kinematic; } set { if (value) velocity = Vector3.zero; kinematic = value; } }
		public float drag;
		public void Sleep() { velocity = Vector3.zero; }
	}

	public class Collider : Component
	{
		public bool isTrigger;
	}

	/// <summary>The ground is the plane y = 0.</summary>
	public class CharacterController : Collider
	{
		public bool isGrounded;
		public Vector3 velocity;

		public void Move(Vector3 motion)
		{
			Vector3 p = transform.position + motion;
			isGrounded = p.y <= 0;
			if (isGrounded)
				p.y = 0;
			velocity = (p - transform.position) / Time.deltaTime;
			transform.position = p;
		}
	}

	public class Collision
	{
		public GameObject gameObject;
	}

	public class AnimationState
	{
		public float speed = 1;
	}

	public class Animation : Behaviour
	{
		Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		string playing;

		public AnimationState this[string name]
		{
			get
			{
				// An unknown state name makes a new state in this stub; Unity returns null for a
				// name with no clip.
				if (!states.ContainsKey(name))
					states[name] = new AnimationState();
				return states[name];
			}
		}

		public bool isPlaying { get { return playing != null; } }
		public bool IsPlaying(string name) { return playing == name; }
		public void Play() { playing = "default"; }
		public void Play(string animation) { playing = animation; }
		public void Stop() { playing = null; }

		public void Stop(string name)
		{
			if (playing == name)
				playing = null;
		}
	}

	public class AudioSource : Behaviour
	{
		/// <summary>
		/// Prints the object's name, where Unity plays the source's clip.
		/// </summary>
		public void Play() { Console.WriteLine("sound: " + name); }
	}

	public class GUITexture : Behaviour
	{
		public Texture texture;
		public Rect pixelInset;

		/// <summary>In screen pixels, origin bottom left: the object's x and y are fractions of the screen.</summary>
		public Rect GetScreenRect()
		{
			Vector3 p = transform.position;
			return new Rect(p.x * Screen.width + pixelInset.x, p.y * Screen.height + pixelInset.y, pixelInset.width, pixelInset.height);
		}
	}

	public class GUIText : Behaviour
	{
		public string text;
		public Vector2 pixelOffset;
	}

	public class Camera : Behaviour
	{
		Matrix4x4 projection;
		bool projectionSet;

		/// <summary>
		/// Found by object name in this stub; Unity's Camera.main takes the first enabled camera
		/// tagged MainCamera.
		/// </summary>
		public static Camera main { get { GameObject go = GameObject.Find("Main Camera"); return go == null ? null : go.camera; } }

		/// <summary>OpenGL style perspective: field of view 60, near 0.3, far 1000, until a script sets it.</summary>
		public Matrix4x4 projectionMatrix
		{
			get
			{
				if (projectionSet)
					return projection;
				var m = new Matrix4x4();
				float f = 1 / (float)Math.Tan(Math.PI / 6), n = 0.3f, far = 1000;
				m[0, 0] = f * Screen.height / Screen.width;
				m[1, 1] = f;
				m[2, 2] = -(far + n) / (far - n);
				m[2, 3] = -2 * far * n / (far - n);
				m[3, 2] = -1;
				return m;
			}
			set { projection = value; projectionSet = true; }
		}

		/// <summary>Camera space looks down -z.</summary>
		public Matrix4x4 worldToCameraMatrix
		{
			get
			{
				Transform t = transform;
				Vector3 p = t.position;
				Vector3[] rows = { t.right, t.up, -t.fwd };
				var m = new Matrix4x4();
				for (int r = 0; r < 3; r++)
				{
					for (int c = 0; c < 3; c++) m[r, c] = rows[r][c];
					m[r, 3] = -Vector3.Dot(rows[r], p);
				}
				m[3, 3] = 1;
				return m;
			}
		}

		public Ray ScreenPointToRay(Vector3 position)
		{
			Matrix4x4 toWorld = (projectionMatrix * worldToCameraMatrix).inverse;
			float x = 2 * position.x / Screen.width - 1, y = 2 * position.y / Screen.height - 1;
			Vector3 near = toWorld.MultiplyPoint(new Vector3(x, y, -1));
			return new Ray(near, toWorld.MultiplyPoint(new Vector3(x, y, 0)) - near);
		}

		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 v = (projectionMatrix * worldToCameraMatrix).MultiplyPoint(position);
			// z is always 0 in this stub, where Unity gives the point's depth in world units from
			// the camera.
			return new Vector3((v.x + 1) / 2 * Screen.width, (v.y + 1) / 2 * Screen.height, 0);
		}
	}

	public static class Physics
	{
		public static Vector3 gravity = new Vector3(0, -9.81f, 0);
		static HashSet<Tuple<Collider, Collider>> ignored = new HashSet<Tuple<Collider, Collider>>();

		public static void IgnoreCollision(Collider collider1, Collider collider2)
		{
			ignored.Add(Tuple.Create(collider1, collider2));
			ignored.Add(Tuple.Create(collider2, collider1));
		}

		internal static bool Ignored(Collider a, Collider b) { return ignored.Contains(Tuple.Create(a, b)); }

		/// <summary>The nearest collider whose box (centre at its position, size its localScale) the ray enters.</summary>
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float distance)
		{
			hitInfo = new RaycastHit();
			foreach (GameObject go in Engine.objects)
			{
				Collider c = go.collider;
				float t = c == null ? -1 : Enter(ray, go.transform);
				if (t >= 0 && t <= distance)
				{
					distance = t;
					hitInfo.collider = c;
					hitInfo.transform = go.transform;
				}
			}
			return hitInfo.collider != null;
		}

		static float Enter(Ray ray, Transform box)
		{
			float lo = 0, hi = float.PositiveInfinity;
			for (int i = 0; i < 3; i++)
			{
				float o = ray.origin[i] - box.position[i], d = ray.direction[i], h = box.localScale[i] / 2;
				if (d == 0)
				{
					if (Math.Abs(o) > h)
						return -1;
					continue;
				}
				float t1 = (-h - o) / d, t2 = (h - o) / d;
				lo = Math.Max(lo, Math.Min(t1, t2));
				hi = Math.Min(hi, Math.Max(t1, t2));
			}
			return lo <= hi ? lo : -1;
		}
	}
}
