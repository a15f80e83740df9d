// Stand-in for the engine's objects, components and scripts (Unity is not on these machines).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	/// <summary>
	/// Stand-in for the engine's base object: a name, and false as a bool when null or destroyed.
	/// </summary>
	public class Object {
		public string name;
		internal bool destroyed;

		public static implicit operator bool (Object o) {
			return (object)o != null && !o.destroyed;
		}

		/// <summary>
		/// The object goes at the end of the frame.
		/// </summary>
		public static void Destroy (Object obj) {
			PlayerLoop.doomed.Add (obj);
		}

		/// <summary>
		/// A copy of a (blank) game object, named X(Clone), at the position.
		/// </summary>
		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation) {
			GameObject copy = new GameObject (original.name + "(Clone)");
			copy.transform.localPosition = position;
			return copy;
		}

		public override string ToString () {
			return name;
		}
	}

	/// <summary>
	/// Stand-in for the engine's game object: joins the current scene when made.
	/// </summary>
	public class GameObject : Object {
		public Transform transform;
		public int layer;
		internal bool active = true;
		internal List<Component> components = new List<Component> ();

		public GameObject (string name) {
			this.name = name;
			transform = AddComponent<Transform> ();
			PlayerLoop.objects.Add (this);
		}

		internal bool activeInHierarchy {
			get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		/// <summary>
		/// An active object of the current scene by name.
		/// </summary>
		public static GameObject Find (string name) {
			return PlayerLoop.objects.Find (o => o.name == name && o.activeInHierarchy);
		}

		public T AddComponent<T> () where T : Component, new () {
			T component = new T ();
			component.gameObject = this;
			components.Add (component);
			return component;
		}

		public T GetComponent<T> () where T : Component {
			return (T)components.Find (c => c is T);
		}

		public void SetActive (bool value) {
			if (active && !value) {
				Send ("OnDisable");
			}
			active = value;
		}

		internal void Send (string message, params object[] args) {
			foreach (MonoBehaviour script in components.OfType<MonoBehaviour> ().ToList ()) {
				script.Send (message, args);
			}
		}
	}

	/// <summary>
	/// Stand-in for the engine's component: a part of one game object.
	/// </summary>
	public class Component : Object {
		public GameObject gameObject;

		public Transform transform {
			get { return gameObject.transform; }
		}

		public T GetComponent<T> () where T : Component {
			return gameObject.GetComponent<T> ();
		}
	}

	/// <summary>
	/// Stand-in for the engine's transform: a position and a parent, without rotation or scale.
	/// </summary>
	public class Transform : Component {
		public Vector3 localPosition;
		public Transform parent;

		public Transform FindChild (string name) {
			GameObject child = PlayerLoop.objects.Find (o => o.transform.parent == this && o.name == name);
			return child == null ? null : child.transform;
		}
	}

	/// <summary>
	/// Stand-in for the engine's script base: its messages are private methods called by name.
	/// </summary>
	public class MonoBehaviour : Component {
		internal bool started;

		/// <summary>
		/// Calls the message if the script has it; an exception in it is printed and the frame goes on.
		/// </summary>
		internal void Send (string message, object[] args) {
			MethodInfo method = GetType ().GetMethod (message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method == null) {
				return;
			}
			try {
				method.Invoke (this, method.GetParameters ().Length == 0 ? null : args);
			} catch (TargetInvocationException e) {
				Console.WriteLine (e.InnerException);
			}
		}
	}
}
