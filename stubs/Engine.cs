// Stand-in for the Unity engine's player loop (UnityEngine): the scene's objects, the frames that run
// their lifecycle methods and coroutines, scene loading, Time, Input and Application.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
	// The host's side: it registers scenes, loads the first and runs the frames.
	public static class Engine
	{
		static List<GameObject> objects = new List<GameObject>();
		static Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		static Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
		internal static string pendingLevel;
		public static int frameCount;
		public static float time;
		public static float frameLength = 0.02f;

		internal static void Add(GameObject go)
		{
			objects.Add(go);
		}

		public static List<GameObject> Objects()
		{
			return objects;
		}

		public static void Register(string sceneName, Action build)
		{
			scenes[sceneName] = build;
		}

		public static bool HasScene(string sceneName)
		{
			return scenes.ContainsKey(sceneName);
		}

		// Destroys the scene's objects and builds the scene registered under that name.
		public static void Load(string sceneName)
		{
			foreach (GameObject go in objects.ToArray()) Object.Destroy(go);
			objects.Clear();
			pendingLevel = null;
			scenes[sceneName]();
		}

		public static void Frame()
		{
			frameCount++;
			time += frameLength;
			List<MonoBehaviour> all = Behaviours();
			foreach (MonoBehaviour b in all) {
				if (!b.awoken && !b.Gone && b.gameObject.activeInHierarchy) {
					b.awoken = true;
					Call(b, "Awake", null);
					if (b.enabled) Call(b, "OnEnable", null);
				}
			}
			foreach (MonoBehaviour b in all) {
				if (Live(b) && !b.started) {
					b.started = true;
					Call(b, "Start", null);
				}
			}
			foreach (MonoBehaviour b in all) {
				if (Live(b) && b.started) Call(b, "Update", null);
			}
			foreach (MonoBehaviour b in all) {
				if (!b.Gone && b.gameObject.activeInHierarchy) {
					foreach (Coroutine c in b.coroutines.ToArray()) {
						if (c.Due) c.Step();
					}
				}
				b.coroutines.RemoveAll(c => c.done);
			}
			Input.Clear();
			if (pendingLevel != null) Load(pendingLevel);
		}

		public static void Run(float seconds)
		{
			for (float t = 0; t < seconds - frameLength / 2; t += frameLength) Frame();
		}

		static bool Live(MonoBehaviour b)
		{
			return b.awoken && b.enabled && !b.Gone && b.gameObject.activeInHierarchy;
		}

		static List<MonoBehaviour> Behaviours()
		{
			List<MonoBehaviour> list = new List<MonoBehaviour>();
			foreach (GameObject go in objects.ToArray()) list.AddRange(go.Behaviours(false));
			return list;
		}

		// Calls the named method, public or private, with the argument when it takes one.
		internal static bool Call(MonoBehaviour target, string methodName, object value)
		{
			MethodInfo method = Method(target.GetType(), methodName);
			if (method == null) return false;
			Invoke(target, method, value);
			return true;
		}

		internal static object Invoke(MonoBehaviour target, string methodName, object value)
		{
			MethodInfo method = Method(target.GetType(), methodName);
			if (method == null) throw new MissingMethodException(target.GetType().Name, methodName);
			return Invoke(target, method, value);
		}

		static object Invoke(MonoBehaviour target, MethodInfo method, object value)
		{
			try {
				return method.Invoke(target, method.GetParameters().Length == 0 ? null : new object[] { value });
			} catch (TargetInvocationException e) {
				ExceptionDispatchInfo.Capture(e.InnerException).Throw();
				throw;
			}
		}

		static MethodInfo Method(Type type, string methodName)
		{
			string key = type.FullName + "." + methodName;
			MethodInfo method;
			if (!methods.TryGetValue(key, out method)) {
				for (Type t = type; method == null && t != typeof(MonoBehaviour); t = t.BaseType) {
					method = Array.Find(t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly), m => m.Name == methodName);
				}
				methods[key] = method;
			}
			return method;
		}
	}

	public static class Application
	{
		// Loads after the current frame, as Unity does.
		public static void LoadLevel(string name)
		{
			if (Engine.HasScene(name)) {
				Engine.pendingLevel = name;
			} else {
				Debug.LogError("Level '" + name + "' couldn't be loaded because it has not been added to the build settings.");
			}
		}
	}

	public static class Time
	{
		public static float time
		{
			get { return Engine.time; }
		}

		public static float deltaTime
		{
			// Fixed at frameLength (0.02 by default) on every frame in this stub; Unity's
			// deltaTime is the measured time since the last frame.
			get { return Engine.frameLength; }
		}
	}

	/// <summary>
	/// This stub defines only F9, so any other key name fails in Enum.Parse; Unity's KeyCode lists
	/// every key.
	/// </summary>
	public enum KeyCode { F9 = 290 }

	// Keys and the mouse button are down for the one frame after the host presses them.
	public static class Input
	{
		static HashSet<KeyCode> keys = new HashSet<KeyCode>();
		static bool mouseDown;

		public static bool GetKeyDown(KeyCode key)
		{
			return keys.Contains(key);
		}

		public static bool GetMouseButtonDown(int button)
		{
			// Any button other than 0 always gives false in this stub; Unity also reports the
			// right and middle buttons.
			return button == 0 && mouseDown;
		}

		public static void PressKey(KeyCode key)
		{
			keys.Add(key);
		}

		public static void PressMouseButton()
		{
			mouseDown = true;
		}

		internal static void Clear()
		{
			keys.Clear();
			mouseDown = false;
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}

		public static void LogError(object message)
		{
			Console.WriteLine("Error: " + message);
		}

		public static void DrawLine(Vector3 start, Vector3 end, Color color, float duration)
		{
			// This stub prints the line to the console; Unity draws it in the Scene view and
			// prints nothing.
			Console.WriteLine("Line " + start + " to " + end + " in " + color + " for " + duration + " s");
		}
	}
}
