// A stand-in for the Unity engine, not the engine: objects, components and the messages Unity sends
// to scripts, found by name on public or private methods.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		string objectName;

		public virtual string name { get { return objectName; } set { objectName = value; } }

		/// <summary>
		/// A new object named after the original, with "(Clone)", at the given place.
		/// </summary>
		public static T Instantiate<T> (T original, Vector3 position, Quaternion rotation) where T : Object {
			GameObject clone = new GameObject (original.name + "(Clone)");
			clone.transform.position = position;
			clone.transform.rotation = rotation;
			return original is GameObject ? (T)(Object)clone : (T)(Object)clone.transform;
		}
	}

	public class GameObject : Object {
		readonly List<Component> components = new List<Component> ();
		public int layer;

		public bool activeSelf { get; private set; }
		public Transform transform { get; private set; }
		public GUITexture guiTexture { get { return GetComponent<GUITexture> (); } }

		public GameObject (string name) {
			this.name = name;
			activeSelf = true;
			transform = AddComponent<Transform> ();
		}

		/// <summary>
		/// The first active object of that name.
		/// </summary>
		public static GameObject Find (string name) {
			Component found = PlayerLoop.components.Find (c => c is Transform && c.gameObject.activeSelf && c.name == name);
			return found == null ? null : found.gameObject;
		}

		public Component GetComponent (string type) {
			return components.Find (c => c.GetType ().Name == type);
		}

		public T GetComponent<T> () where T : Component {
			return (T)components.Find (c => c is T);
		}

		/// <summary>
		/// The component wakes at the next frame, or when its object is activated, so that the host
		/// can fill its fields first, as a scene file does.
		/// </summary>
		public T AddComponent<T> () where T : Component, new() {
			T component = new T ();
			component.gameObject = this;
			components.Add (component);
			PlayerLoop.components.Add (component);
			return component;
		}

		public void SetActive (bool value) {
			activeSelf = value;
			foreach (MonoBehaviour script in components.OfType<MonoBehaviour> ().ToList ()) {
				script.Wake ();
				script.Refresh ();
			}
		}

		public void SendMessage (string methodName, object value) {
			foreach (MonoBehaviour script in components.OfType<MonoBehaviour> ().ToList ())
				script.Send (methodName, value);
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }

		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public Transform transform { get { return gameObject.transform; } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody> (); } }
		public ConstantForce constantForce { get { return GetComponent<ConstantForce> (); } }
		public AudioSource audio { get { return GetComponent<AudioSource> (); } }
		public Collider collider { get { return GetComponent<Collider> (); } }
		public Renderer renderer { get { return GetComponent<Renderer> (); } }
		public Light light { get { return GetComponent<Light> (); } }

		public Component GetComponent (string type) {
			return gameObject.GetComponent (type);
		}

		public T GetComponent<T> () where T : Component {
			return gameObject.GetComponent<T> ();
		}
	}

	public class Behaviour : Component {
		bool isEnabled = true;

		public bool enabled {
			get { return isEnabled; }
			set {
				isEnabled = value;
				(this as MonoBehaviour)?.Refresh ();
			}
		}
	}

	public class MonoBehaviour : Behaviour {
		internal bool awake;
		internal bool started;
		/// <summary>
		/// Awake, enabled and on an active object: OnEnable has run and OnDisable has not.
		/// </summary>
		internal bool live;

		public static void print (object message) {
			PlayerLoop.Log.WriteLine (message);
		}

		/// <summary>
		/// Runs the routine to its first wait now; the player loop resumes it after each wait.
		/// </summary>
		public Coroutine StartCoroutine (IEnumerator routine) {
			Coroutine coroutine = new Coroutine (routine) { owner = this };
			if (coroutine.Advance ())
				PlayerLoop.coroutines.Add (coroutine);
			return coroutine;
		}

		/// <summary>
		/// Ends every coroutine this behaviour started; none of them resumes.
		/// </summary>
		public void StopAllCoroutines () {
			PlayerLoop.coroutines.RemoveAll (c => c.owner == this);
		}

		internal void Wake () {
			if (awake || !gameObject.activeSelf)
				return;
			awake = true;
			Send ("Awake");
			Refresh ();
		}

		internal void Refresh () {
			bool now = awake && enabled && gameObject.activeSelf;
			if (now == live)
				return;
			live = now;
			Send (now ? "OnEnable" : "OnDisable");
		}

		internal void Send (string message, params object[] args) {
			MethodInfo method = GetType ().GetMethod (message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method != null)
				method.Invoke (this, BindingFlags.DoNotWrapExceptions, null, method.GetParameters ().Length == 0 ? null : args, null);
		}
	}

	public class Coroutine {
		readonly IEnumerator routine;
		internal float resumeAt;
		internal MonoBehaviour owner;

		internal Coroutine (IEnumerator routine) {
			this.routine = routine;
		}

		internal bool Advance () {
			if (!routine.MoveNext ())
				return false;
			resumeAt = Time.time + ((WaitForSeconds)routine.Current).seconds;
			return true;
		}
	}

	public class WaitForSeconds {
		internal readonly float seconds;

		public WaitForSeconds (float seconds) {
			this.seconds = seconds;
		}
	}

	public enum Space { World, Self }

	/// <summary>
	/// Without parents: local place and angles are the world ones. Angles are Euler angles in
	/// degrees, kept in 0..360.
	/// </summary>
	public class Transform : Component {
		Vector3 angles;

		public Vector3 position { get; set; }
		public Vector3 localPosition { get { return position; } set { position = value; } }
		public Vector3 eulerAngles {
			get { return angles; }
			set { angles = new Vector3 (Wrap (value.x), Wrap (value.y), Wrap (value.z)); }
		}
		public Vector3 localEulerAngles { get { return eulerAngles; } set { eulerAngles = value; } }
		public Quaternion rotation {
			get { return new Quaternion { eulerAngles = angles }; }
			set { eulerAngles = value.eulerAngles; }
		}

		public void Translate (float x, float y, float z, Space relativeTo) {
			Translate (new Vector3 (x, y, z), relativeTo);
		}

		/// <summary>
		/// In self space the step is turned by the object's angles, z first, then x, then y.
		/// </summary>
		public void Translate (Vector3 translation, Space relativeTo = Space.Self) {
			if (relativeTo == Space.Self) {
				Turn (ref translation.x, ref translation.y, angles.z);
				Turn (ref translation.y, ref translation.z, angles.x);
				Turn (ref translation.z, ref translation.x, angles.y);
			}
			position = position + translation;
		}

		public void Rotate (float x, float y, float z) {
			eulerAngles = angles + new Vector3 (x, y, z);
		}

		/// <summary>
		/// Points +z at the target, with no roll.
		/// </summary>
		public void LookAt (Transform target) {
			Vector3 d = target.position - position;
			double pitch = Math.Atan2 (d.y, Math.Sqrt (d.x * d.x + d.z * d.z));
			eulerAngles = new Vector3 ((float)(-pitch * 180 / Math.PI), (float)(Math.Atan2 (d.x, d.z) * 180 / Math.PI), 0);
		}

		static void Turn (ref float a, ref float b, float degrees) {
			double r = degrees * Math.PI / 180;
			float turnedA = (float)(a * Math.Cos (r) - b * Math.Sin (r));
			b = (float)(a * Math.Sin (r) + b * Math.Cos (r));
			a = turnedA;
		}

		static float Wrap (float degrees) {
			degrees %= 360;
			return degrees < 0 ? degrees + 360 : degrees;
		}
	}
}
