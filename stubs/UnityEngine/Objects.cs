// Stand-in for Unity: objects, components, behaviours with their messages, transforms and coroutines.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>
	/// DestroyImmediate casts to GameObject, so destroying a component throws InvalidCastException
	/// here; Unity would remove just that component. Unity also calls OnDestroy, which this stub
	/// never sends.
	/// </summary>
	public enum HideFlags { HideAndDontSave = 13 }

	public class RequireComponent : Attribute { public RequireComponent(Type type) { } }
	public class ExecuteInEditMode : Attribute { }

	public class Object
	{
		public virtual string name { get; set; }
		public HideFlags hideFlags;
		internal bool destroyed;

		/// <summary>False for null and for a destroyed object.</summary>
		public static implicit operator bool(Object o) { return o != null && !o.destroyed; }

		public static void DestroyImmediate(Object obj)
		{
			var go = (GameObject)obj;
			if (go.destroyed)
				return;
			go.destroyed = true;
			Engine.objects.Remove(go);
			foreach (var c in go.components)
			{
				c.destroyed = true;
				var b = c as MonoBehaviour;
				if (b != null && b.enabled)
					b.Send("OnDisable");
			}
		}

		public static Object[] FindObjectsOfType(Type type)
		{
			return Engine.objects.SelectMany(o => o.components).Where(type.IsInstanceOfType).ToArray();
		}
	}

	public class GameObject : Object
	{
		internal List<Component> components = new List<Component>();
		public Transform transform;

		public GameObject(string name, params Type[] components)
		{
			this.name = name;
			Engine.objects.Add(this);
			transform = AddComponent<Transform>();
			foreach (Type t in components)
				AddComponent(t);
		}

		public Component AddComponent(Type type)
		{
			var c = (Component)Activator.CreateInstance(type);
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
		public Component GetComponent(Type type) { return components.Find(type.IsInstanceOfType); }
		public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }

		/// <summary>By name, or by a "parent/child" path.</summary>
		public static GameObject Find(string name)
		{
			return Engine.objects.Find(o => o.name == name || o.transform.Path() == name);
		}

		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public GUITexture guiTexture { get { return GetComponent<GUITexture>(); } }
		public GUIText guiText { get { return GetComponent<GUIText>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public override string name { get { return gameObject.name; } }
		public Transform transform { get { return gameObject.transform; } }
		public Component GetComponent(Type type) { return gameObject.GetComponent(type); }
		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
		public AudioSource audio { get { return gameObject.audio; } }
		public GUITexture guiTexture { get { return gameObject.guiTexture; } }
		public Animation animation { get { return gameObject.animation; } }
		public Collider collider { get { return gameObject.collider; } }
		public Camera camera { get { return gameObject.camera; } }
	}

	public class Behaviour : Component
	{
		bool on = true;

		public bool enabled
		{
			get { return on; }
			set
			{
				bool was = on;
				on = value;
				// Only a change from enabled to disabled sends a message. Turning a MonoBehaviour
				// back on sends no OnEnable here, unlike Unity.
				if (was && !value && this is MonoBehaviour)
					((MonoBehaviour)this).Send("OnDisable");
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		public static void print(object message) { Debug.Log(message); }

		/// <summary>Runs the routine to its first yield at once; the player loop goes on with it.</summary>
		public Coroutine StartCoroutine(IEnumerator routine)
		{
			var c = new Coroutine { owner = this, routine = routine };
			c.Step();
			if (!c.done)
				Engine.coroutines.Add(c);
			return c;
		}

		/// <summary>Calls the message method of that name, public or not; one that returns IEnumerator runs as a coroutine.</summary>
		internal void Send(string message, params object[] args)
		{
			MethodInfo m = GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m == null)
				return;
			var routine = m.Invoke(this, BindingFlags.DoNotWrapExceptions, null, args, null) as IEnumerator;
			if (routine != null)
				StartCoroutine(routine);
		}
	}

	public class Transform : Component
	{
		Vector3 local;
		internal Vector3 right = new Vector3(1, 0, 0), up = Vector3.up, fwd = Vector3.forward;
		public Transform parent;
		public Vector3 localScale = new Vector3(1, 1, 1);

		/// <summary>A child keeps its offset from its parent.</summary>
		public Vector3 position
		{
			// A child's position is its parent's position plus a stored offset, ignoring the
			// parent's rotation and scale, which Unity would apply.
			get { return parent == null ? local : parent.position + local; }
			set { local = parent == null ? value : value - parent.position; }
		}

		public Vector3 forward
		{
			get { return fwd; }
			set
			{
				fwd = value.normalized;
				right = Vector3.Cross(Vector3.up, fwd).normalized;
				up = Vector3.Cross(fwd, right);
			}
		}

		/// <summary>Turns by euler degrees about the object's own axes: y, then x, then z.</summary>
		public void Rotate(Vector3 eulerAngles)
		{
			Turn(up, eulerAngles.y);
			Turn(right, eulerAngles.x);
			Turn(fwd, eulerAngles.z);
		}

		void Turn(Vector3 axis, float degrees)
		{
			double a = degrees * Math.PI / 180;
			float c = (float)Math.Cos(a), s = (float)Math.Sin(a);
			Func<Vector3, Vector3> spin = v => v * c + Vector3.Cross(axis, v) * s + axis * (Vector3.Dot(axis, v) * (1 - c));
			right = spin(right);
			up = spin(up);
			fwd = spin(fwd);
		}

		public Vector3 TransformDirection(Vector3 d) { return right * d.x + up * d.y + fwd * d.z; }

		internal string Path() { return parent == null ? name : parent.Path() + "/" + name; }
	}

	public class Coroutine
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal bool done;
		float wait;
		Coroutine inner;

		/// <summary>Goes on to the next yield unless it still waits for scaled seconds or for another coroutine.</summary>
		internal void Step()
		{
			if (inner != null && !inner.done)
				return;
			if ((wait -= Time.deltaTime) > 1e-5f)
				return;
			if (!routine.MoveNext())
			{
				done = true;
				return;
			}
			inner = routine.Current as Coroutine;
			var w = routine.Current as WaitForSeconds;
			wait = w == null ? 0 : w.seconds;
		}
	}

	public class WaitForSeconds
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class AsyncOperation { }
}
