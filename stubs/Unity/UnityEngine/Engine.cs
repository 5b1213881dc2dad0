// Stands in for the Unity engine's player loop. Engine is the one class Unity itself lacks: the host
// builds and loads scenes with it, sets the input and runs frames (Awake/Start, Update, coroutines and
// Invoke timers, 2D physics, OnGUI, destroys, then a level load the game asked for).
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		internal class Timer
		{
			public MonoBehaviour owner;
			public string method;
			public float due;
			public float repeat;
		}

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Timer> invokes = new List<Timer>();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
		internal static readonly Dictionary<int, string> guiTyped = new Dictionary<int, string>();
		internal static readonly HashSet<int> guiPresses = new HashSet<int>();
		internal static string pendingLoad;
		private static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		private static readonly List<Object> destroys = new List<Object>();
		private static readonly Queue<bool> mouseChanges = new Queue<bool>();
		private static readonly HashSet<KeyCode> keysNext = new HashSet<KeyCode>();
		private static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

		/// <summary>The host prints these: "load SCENE", "open URL", "quit", "screenshot FILE", the ads.</summary>
		public static Action<string> Notify;

		public static bool Online { get; set; } = true;
		public static string SceneName { get; private set; } = "";
		public static List<GameObject> Objects { get { return objects; } }
		public static List<GUIControl> GuiControls { get; } = new List<GUIControl>();

		public static void RegisterScene(string name, Action build)
		{
			scenes[name] = build;
		}

		/// <summary>Ends the current scene (every object not kept by DontDestroyOnLoad) and builds the named one.</summary>
		public static void LoadScene(string name)
		{
			if (!scenes.TryGetValue(name, out Action build))
			{
				Debug.LogError("Level '" + name + "' couldn't be loaded: no such scene.");
				return;
			}
			foreach (GameObject go in objects.ToArray())
				if (go.transform.parent is null && !go.dontDestroyOnLoad) DestroyNow(go);
			SceneName = name;
			build();
		}

		public static void Frame(float seconds)
		{
			// Time.deltaTime is whatever the host passes in, not measured time as in Unity, so a
			// frame lasts exactly the given seconds; Time.time and Time.frameCount advance with
			// the same call.
			Time.deltaTime = seconds;
			Time.time += seconds;
			Time.frameCount++;
			Input.down = Input.up = false;
			if (mouseChanges.Count > 0)
			{
				bool down = mouseChanges.Dequeue();
				if (down != Input.held)
				{
					Input.held = down;
					Input.down = down;
					Input.up = !down;
				}
			}
			Input.keysDown.Clear();
			Input.keysDown.UnionWith(keysNext);
			keysNext.Clear();

			RunStarts();
			foreach (MonoBehaviour mb in Behaviours())
				if (mb.started && mb.enabled && !mb.destroyed && mb.gameObject.activeInHierarchy) Call(mb, "Update", null);
			RunCoroutines();
			RunInvokes();
			// Physics2D steps once per frame, after Update, by the whole frame time. Unity instead
			// steps physics on its fixed timestep, together with FixedUpdate, before Update.
			Physics2D.Step(seconds);
			GuiControls.Clear();
			foreach (MonoBehaviour mb in Behaviours())
				if (mb.started && mb.enabled && !mb.destroyed && mb.gameObject.activeInHierarchy) Call(mb, "OnGUI", null);
			guiTyped.Clear();
			guiPresses.Clear();
			RunDestroys();
			if (pendingLoad != null)
			{
				string name = pendingLoad;
				pendingLoad = null;
				Tell("load " + name);
				LoadScene(name);
			}
		}

		public static void SetMouseButton(bool down)
		{
			mouseChanges.Enqueue(down);
		}

		public static void SetKeyDown(KeyCode key)
		{
			keysNext.Add(key);
		}

		public static void Pause(bool paused)
		{
			foreach (MonoBehaviour mb in Behaviours())
				if (!mb.destroyed && mb.gameObject.activeInHierarchy) Call(mb, "OnApplicationPause", paused);
		}

		public static void TypeInGui(int index, string text)
		{
			guiTyped[index] = text;
		}

		public static void PressGui(int index)
		{
			guiPresses.Add(index);
		}

		/// <summary>For tests: every object goes (OnDestroy runs), with timers, coroutines, input and the scene.</summary>
		public static void Reset()
		{
			foreach (GameObject go in objects.ToArray())
				if (go.transform.parent is null) DestroyNow(go);
			objects.Clear();
			invokes.Clear();
			coroutines.Clear();
			destroys.Clear();
			mouseChanges.Clear();
			keysNext.Clear();
			Input.keysDown.Clear();
			Input.held = Input.down = Input.up = false;
			guiTyped.Clear();
			guiPresses.Clear();
			GuiControls.Clear();
			pendingLoad = null;
			SceneName = "";
			Online = true;
			Time.time = 0f;
			Time.deltaTime = 0f;
			Physics2D.Reset();
			PlayerPrefs.Forget();
		}

		internal static void Tell(string message)
		{
			if (Notify != null) Notify(message);
		}

		private static List<MonoBehaviour> Behaviours()
		{
			var list = new List<MonoBehaviour>();
			foreach (GameObject go in objects.ToArray())
				foreach (Component c in go.components)
					if (c is MonoBehaviour mb) list.Add(mb);
			return list;
		}

		// Start runs once, before the first Update, for enabled scripts on active objects; Starts that
		// create new objects have theirs run too.
		private static void RunStarts()
		{
			while (true)
			{
				List<MonoBehaviour> due = Behaviours().FindAll(mb => mb.awoken && !mb.started && mb.enabled && !mb.destroyed && mb.gameObject.activeInHierarchy);
				if (due.Count == 0) return;
				foreach (MonoBehaviour mb in due)
				{
					if (mb.started || mb.destroyed) continue;
					mb.started = true;
					Call(mb, "Start", null);
				}
			}
		}

		private static void RunCoroutines()
		{
			foreach (Coroutine co in coroutines.ToArray())
			{
				if (co.done) continue;
				if (co.owner.destroyed)
				{
					co.Stop();
					continue;
				}
				if (co.Waiting is WWW www) www.Await();
				if (co.Ready()) co.Step();
			}
		}

		// Timers run even for disabled scripts, as in Unity; a repeating one at most once a frame.
		private static void RunInvokes()
		{
			foreach (Timer t in invokes.ToArray())
			{
				if (!invokes.Contains(t) || t.due > Time.time) continue;
				if (t.owner.destroyed)
				{
					invokes.Remove(t);
					continue;
				}
				if (t.repeat > 0f) t.due += t.repeat;
				else invokes.Remove(t);
				if (!Call(t.owner, t.method, null))
					Debug.LogError("Trying to Invoke method: " + t.owner.GetType().Name + "." + t.method + " couldn't be called.");
			}
		}

		internal static void QueueDestroy(Object obj)
		{
			destroys.Add(obj);
		}

		// OnDestroy may destroy more; those go in this frame too.
		private static void RunDestroys()
		{
			while (destroys.Count > 0)
			{
				Object obj = destroys[0];
				destroys.RemoveAt(0);
				if (obj.destroyed) continue;
				if (obj is GameObject go) DestroyNow(go);
				else if (obj is Transform t) Debug.LogError("Destroying the transform component is not allowed (" + t.name + ").");
				else if (obj is Component c) DestroyComponent(c);
			}
		}

		private static void DestroyNow(GameObject go)
		{
			if (go.destroyed) return;
			for (int i = go.transform.childCount - 1; i >= 0; i--) DestroyNow(go.transform.GetChild(i).gameObject);
			foreach (Component c in go.components.ToArray())
				if (!(c is Transform)) DestroyComponent(c);
			go.transform.DetachQuiet();
			objects.Remove(go);
			go.destroyed = true;
			go.transform.destroyed = true;
		}

		private static void DestroyComponent(Component c)
		{
			if (c.destroyed) return;
			if (c is MonoBehaviour mb)
			{
				if (mb.awoken && mb.enabled && mb.gameObject.activeInHierarchy) Call(mb, "OnDisable", null);
				if (mb.awoken) Call(mb, "OnDestroy", null);
				invokes.RemoveAll(t => t.owner == (object)mb);
				foreach (Coroutine co in coroutines.FindAll(co => co.owner == (object)mb)) co.Stop();
			}
			c.gameObject.components.Remove(c);
			c.destroyed = true;
		}

		/// <summary>First activation runs Awake; going inactive runs OnDisable and stops coroutines.</summary>
		internal static void ActivationChanged(GameObject go, bool active)
		{
			foreach (Component c in go.components.ToArray())
			{
				if (go.activeInHierarchy != active) return;
				if (!(c is MonoBehaviour mb) || mb.destroyed) continue;
				if (active) Wake(mb);
				else
				{
					if (mb.enabled && mb.awoken) Call(mb, "OnDisable", null);
					foreach (Coroutine co in coroutines.FindAll(co => co.owner == (object)mb)) co.Stop();
				}
			}
			for (int i = 0; i < go.transform.childCount; i++)
			{
				GameObject child = go.transform.GetChild(i).gameObject;
				if (child.activeSelf && child.activeInHierarchy == active) ActivationChanged(child, active);
			}
		}

		internal static void Wake(MonoBehaviour mb)
		{
			if (mb.awoken) return;
			mb.awoken = true;
			Call(mb, "Awake", null);
		}

		/// <summary>A script method by name, public or not, with no parameter or one.</summary>
		private static MethodInfo FindMethod(Type type, string name)
		{
			if (methods.TryGetValue((type, name), out MethodInfo found)) return found;
			for (Type t = type; t != null && found == null; t = t.BaseType)
			{
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (m.Name == name && m.GetParameters().Length <= 1 && !m.IsGenericMethodDefinition)
					{
						found = m;
						break;
					}
				}
			}
			methods[(type, name)] = found;
			return found;
		}

		/// <summary>Calls the message on the script if it has it; an exception is logged, as Unity does.</summary>
		internal static bool Call(MonoBehaviour mb, string name, object value)
		{
			MethodInfo m = FindMethod(mb.GetType(), name);
			if (m == null) return false;
			object[] args = m.GetParameters().Length == 1 ? new[] { value } : null;
			try
			{
				if (args != null && value == null && m.GetParameters()[0].ParameterType.IsValueType)
					args[0] = Activator.CreateInstance(m.GetParameters()[0].ParameterType);
				m.Invoke(mb, args);
			}
			catch (TargetInvocationException e)
			{
				Debug.LogException(e.InnerException);
			}
			catch (ArgumentException e)
			{
				Debug.LogError(mb.GetType().Name + "." + m.Name + " couldn't be called: " + e.Message);
			}
			return true;
		}
	}
}
