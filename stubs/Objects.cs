// Stand-in for the Unity engine (UnityEngine): objects, game objects, components, transforms and
// behaviours, with only the members that the game calls. Nothing here rotates or scales.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		string objectName;
		internal bool destroyed;

		public virtual string name
		{
			get { return objectName; }
			set { objectName = value; }
		}

		// A destroyed object equals null and is false as a bool, as in Unity.
		internal virtual bool Gone
		{
			get { return destroyed; }
		}

		/// <summary>
		/// Acts at once, unlike Unity, which waits until the current update loop ends and calls
		/// OnDisable and OnDestroy; here no message is sent, and a game object is unparented and,
		/// with all its children, marked gone and dropped from the engine's list.
		/// </summary>
		public static void Destroy(Object obj)
		{
			GameObject go = obj as GameObject;
			if (go != null) {
				go.transform.parent = null;
				go.Remove();
			} else if (obj is Component) {
				((Component)obj).gameObject.components.Remove((Component)obj);
				obj.destroyed = true;
			}
		}

		public static Object FindObjectOfType(Type type)
		{
			foreach (GameObject go in Engine.Objects()) {
				if (go.activeInHierarchy) {
					foreach (Component c in go.components) {
						if (type.IsInstanceOfType(c)) return c;
					}
				}
			}
			return null;
		}

		public static bool operator ==(Object a, Object b)
		{
			bool aNull = (object)a == null || a.Gone;
			bool bNull = (object)b == null || b.Gone;
			if (aNull || bNull) return aNull && bNull;
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b)
		{
			return !(a == b);
		}

		public static implicit operator bool(Object obj)
		{
			return obj != null;
		}

	}

	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	public enum Space { World, Self }

	public sealed class GameObject : Object
	{
		internal List<Component> components = new List<Component>();
		bool activeField = true;
		public string tag = "Untagged";

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.Add(this);
		}

		public Transform transform { get; private set; }

		public GameObject gameObject
		{
			get { return this; }
		}

		public bool activeSelf
		{
			get { return activeField; }
		}

		public bool activeInHierarchy
		{
			get { return activeField && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public bool active
		{
			get { return activeInHierarchy; }
			set { SetActive(value); }
		}

		public Collider collider
		{
			get { return GetComponent<Collider>(); }
		}

		public Renderer renderer
		{
			get { return GetComponent<Renderer>(); }
		}

		// OnEnable again each time an object that has woken is activated; Awake waits for the next frame.
		public void SetActive(bool value)
		{
			bool was = activeInHierarchy;
			activeField = value;
			// Deactivation sends nothing here, unlike Unity, which calls OnDisable.
			if (!was && activeInHierarchy) {
				foreach (MonoBehaviour b in Behaviours(true)) {
					if (b.awoken && b.enabled) Engine.Call(b, "OnEnable", null);
				}
			}
		}

		public void SetActiveRecursively(bool state)
		{
			foreach (Transform child in transform.children.ToArray()) child.gameObject.SetActiveRecursively(state);
			SetActive(state);
		}

		public T AddComponent<T>() where T : Component, new()
		{
			// Unity runs Awake and OnEnable inside AddComponent on an active object; this stub
			// calls neither here.
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public T GetComponent<T>() where T : Component
		{
			foreach (Component c in components) {
				if (c is T) return (T)c;
			}
			return null;
		}

		public static GameObject Find(string name)
		{
			foreach (GameObject go in Engine.Objects()) {
				// Only an exact name matches here; Unity also takes a path with slashes.
				if (go.name == name && go.activeInHierarchy) return go;
			}
			return null;
		}

		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			// A tag that is not defined gives an empty array here, unlike Unity, which throws.
			return Engine.Objects().FindAll(go => go.tag == tag && go.activeInHierarchy).ToArray();
		}

		public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
		{
			Deliver(methodName, value, options, false);
		}

		public void SendMessage(string methodName, SendMessageOptions options)
		{
			Deliver(methodName, null, options, false);
		}

		public void BroadcastMessage(string methodName, object parameter = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
		{
			Deliver(methodName, parameter, options, true);
		}

		public void BroadcastMessage(string methodName, SendMessageOptions options)
		{
			Deliver(methodName, null, options, true);
		}

		void Deliver(string methodName, object value, SendMessageOptions options, bool down)
		{
			bool received = false;
			if (activeInHierarchy) {
				foreach (MonoBehaviour b in Behaviours(down)) {
					received |= Engine.Call(b, methodName, value);
				}
			}
			if (!received && options == SendMessageOptions.RequireReceiver) {
				Debug.LogError("SendMessage " + methodName + " has no receiver!");
			}
		}

		// This object's behaviours, then, with children, those of its active children.
		internal List<MonoBehaviour> Behaviours(bool children)
		{
			List<MonoBehaviour> list = new List<MonoBehaviour>();
			foreach (Component c in components) {
				if (c is MonoBehaviour) list.Add((MonoBehaviour)c);
			}
			if (children) {
				foreach (Transform child in transform.children.ToArray()) {
					if (child.gameObject.activeSelf) list.AddRange(child.gameObject.Behaviours(true));
				}
			}
			return list;
		}

		internal void Remove()
		{
			destroyed = true;
			Engine.Objects().Remove(this);
			foreach (Transform child in transform.children) child.gameObject.Remove();
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		internal override bool Gone
		{
			get { return destroyed || gameObject.destroyed; }
		}

		public override string name
		{
			get { return gameObject.name; }
			set { gameObject.name = value; }
		}

		public Transform transform
		{
			get { return gameObject.transform; }
		}

		public string tag
		{
			get { return gameObject.tag; }
			set { gameObject.tag = value; }
		}

		public Renderer renderer
		{
			get { return GetComponent<Renderer>(); }
		}

		public AudioSource audio
		{
			get { return GetComponent<AudioSource>(); }
		}

		public Collider collider
		{
			get { return GetComponent<Collider>(); }
		}

		public T GetComponent<T>() where T : Component
		{
			return gameObject.GetComponent<T>();
		}

		public void BroadcastMessage(string methodName, object parameter, SendMessageOptions options)
		{
			gameObject.BroadcastMessage(methodName, parameter, options);
		}

		public void BroadcastMessage(string methodName, SendMessageOptions options)
		{
			gameObject.BroadcastMessage(methodName, options);
		}
	}

	public class Transform : Component
	{
		Transform parentField;
		internal List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Vector3 localScale = new Vector3(1, 1, 1);

		public Transform parent
		{
			get { return parentField; }
			// The local position is kept, so the world position shifts with the new parent, unlike
			// Unity, where setting parent keeps the world position.
			set {
				if (parentField != null) parentField.children.Remove(this);
				parentField = value;
				if (value != null) value.children.Add(this);
			}
		}

		public Vector3 position
		{
			get { return parentField == null ? localPosition : parentField.position + localPosition; }
			set { localPosition = parentField == null ? value : value - parentField.position; }
		}

		public void Translate(Vector3 translation)
		{
			localPosition = localPosition + translation;
		}

		public void Translate(float x, float y, float z)
		{
			Translate(new Vector3(x, y, z));
		}

		public void Translate(float x, float y, float z, Space relativeTo)
		{
			// relativeTo is ignored; since nothing here rotates, World and Self would move alike.
			Translate(new Vector3(x, y, z));
		}

		public Transform FindChild(string name)
		{
			return children.Find(child => child.name == name);
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken;
		internal bool started;
		internal List<Coroutine> coroutines = new List<Coroutine>();

		public static void print(object message)
		{
			Debug.Log(message);
		}

		// Runs at once to the first yield; the engine steps it on after each frame's updates.
		public Coroutine StartCoroutine(IEnumerator routine)
		{
			return Run(new Coroutine(routine, null));
		}

		public Coroutine StartCoroutine(string methodName, object value = null)
		{
			return Run(new Coroutine(Engine.Invoke(this, methodName, value) as IEnumerator, methodName));
		}

		public void StopCoroutine(string methodName)
		{
			foreach (Coroutine c in coroutines) {
				if (c.method == methodName) c.done = true;
			}
		}

		Coroutine Run(Coroutine c)
		{
			coroutines.Add(c);
			c.Step();
			return c;
		}
	}

	public class Coroutine
	{
		IEnumerator routine;
		internal string method;
		internal bool done;
		float resumeAt;
		int steppedFrame;

		internal Coroutine(IEnumerator routine, string method)
		{
			this.routine = routine;
			this.method = method;
		}

		internal bool Due
		{
			get { return !done && Engine.frameCount > steppedFrame && Time.time >= resumeAt - 0.0001f; }
		}

		internal void Step()
		{
			steppedFrame = Engine.frameCount;
			if (done || !routine.MoveNext()) {
				done = true;
				return;
			}
			WaitForSeconds wait = routine.Current as WaitForSeconds;
			resumeAt = wait == null ? 0 : Time.time + wait.seconds;
		}
	}

	public class WaitForSeconds
	{
		internal float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	[AttributeUsage(AttributeTargets.Class)]
	public class AddComponentMenu : Attribute
	{
		public AddComponentMenu(string menuName)
		{
		}
	}
}
