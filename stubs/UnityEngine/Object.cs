// Stand-in for Unity's scene objects (UnityEngine.Object, GameObject, Component, Behaviour,
// MonoBehaviour, Transform): a plain object model that Engine steps, not the engine itself.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;

		public virtual string name { get; set; }

		public static void Destroy (Object obj)
		{
			if (obj != null)
				Engine.pendingDestroys.Add (obj);
		}
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component> ();

		public GameObject (string name)
		{
			this.name = name;
			AddComponent<Transform> ();
			Engine.objects.Add (this);
		}

		public Transform transform { get { return (Transform)components [0]; } }

		public static GameObject Find (string name)
		{
			return Engine.objects.FirstOrDefault (o => o.name == name);
		}

		public T GetComponent<T> () where T : class
		{
			return components.OfType<T> ().FirstOrDefault ();
		}

		public T[] GetComponents<T> () where T : class
		{
			return components.OfType<T> ().ToArray ();
		}

		public T AddComponent<T> () where T : Component, new()
		{
			T component = new T ();
			component.gameObject = this;
			components.Add (component);
			return component;
		}

		public void SendMessage (string methodName, object value = null)
		{
			// Here a method that no component has is skipped silently; Unity's default SendMessage
			// logs an error.
			foreach (Component component in components.ToArray ()) {
				MethodInfo method = Engine.FindMethod (component.GetType (), methodName);
				if (method != null)
					Engine.Invoke (component, method, method.GetParameters ().Length == 0 ? null : new [] { value });
			}
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public Transform transform { get { return gameObject.transform; } }

		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

		public T GetComponent<T> () where T : class
		{
			return gameObject.GetComponent<T> ();
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		public void StartCoroutine (IEnumerator routine)
		{
			Engine.Resume (new Engine.Coroutine { owner = this, routine = routine });
		}
	}

	public class WaitForSeconds
	{
		public readonly float seconds;

		public WaitForSeconds (float seconds)
		{
			this.seconds = seconds;
		}
	}

	// World position is the parent's world position plus localPosition; a parent's scale and
	// rotation are ignored.
	public class Transform : Component
	{
		private Transform parentTransform;

		public Vector3 localPosition;
		public Vector3 localScale = new Vector3 (1, 1, 1);
		public Vector3 eulerAngles;

		public Vector3 position {
			get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
			set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
		}

		public Transform parent {
			get { return parentTransform; }
			set {
				Vector3 world = position;
				parentTransform = value;
				position = world;
			}
		}

		public void Rotate (Vector3 angles)
		{
			// The angles add up without wrapping; Unity reports eulerAngles within 0 to 360.
			eulerAngles = eulerAngles + angles;
		}
	}
}
