// Stand-in for the Unity engine: the host program's side of the engine (frame loop, clocks, input feed).
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>
	/// Runs each frame in roughly the order of Unity's player loop, with two differences: there is
	/// no LateUpdate, and the clocks advance by a fixed step rather than by real time.
	/// </summary>
	public static class EngineHost
	{
		/// <summary>
		/// Each Frame advances the device clock by this step, and the game clock by this step times
		/// SpeedHack, whatever real time passed; Unity's clocks follow real time.
		/// </summary>
		public const float FixedStep = 1f / 30f;
		// Unity's default Time.fixedDeltaTime: FixedUpdate and the physics step run once per 0.02 s of game time.
		const float FixedDeltaTime = 0.02f;

		internal static readonly List<GameObject> s_Objects = new List<GameObject>();
		static readonly List<Invocation> s_Invokes = new List<Invocation>();
		static readonly List<KeyValuePair<Object, double>> s_Destroys = new List<KeyValuePair<Object, double>>();
		static readonly Dictionary<(Type, string, int), MethodInfo> s_Methods = new Dictionary<(Type, string, int), MethodInfo>();
		static double s_DeviceTime, s_GameTime, s_FixedTime;
		static long s_Frame;
		static Touch? s_NextTouch;
		static KeyCode? s_NextKey;
		internal static Touch? s_Touch;
		internal static KeyCode? s_Key;
		internal static Vector3 s_MousePosition;
		// While set (the scene loader filling fields), new or activated components wait for the next Frame's Awake.
		internal static bool s_HoldAwake;

		class Invocation
		{
			public MonoBehaviour target;
			public string method;
			public double due;
			public float repeat;
			public long frame;
		}

		internal static event Action FrameDone;
		public static float SpeedHack { get; set; } = 1f;
		public static float DeviceTime { get { return (float)s_DeviceTime; } }
		internal static float GameTime { get { return (float)s_GameTime; } }
		public static bool QuitRequested { get; internal set; }
		public static string PersistentDataPath { get; set; } = DefaultDataPath();
		public static TextWriter Out { get; set; } = Console.Out;
		public static List<string> SoundsPlayed { get; } = new List<string>();

		static string DefaultDataPath()
		{
			string path = Environment.GetEnvironmentVariable("GAME_DATA_PATH");
			return string.IsNullOrEmpty(path) ? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".game-data") : path;
		}

		public static void Reset()
		{
			foreach (GameObject go in s_Objects) MarkDestroyed(go);
			s_Objects.Clear();
			s_Invokes.Clear();
			s_Destroys.Clear();
			s_DeviceTime = s_GameTime = s_FixedTime = 0;
			s_Frame = 0;
			s_NextTouch = s_Touch = null;
			s_NextKey = s_Key = null;
			s_MousePosition = new Vector3(0f, 0f, 0f);
			SpeedHack = 1f;
			QuitRequested = false;
			s_HoldAwake = false;
			SoundsPlayed.Clear();
			Out = Console.Out;
			UICamera.hoveredObject = null;
			Resources.s_Loaded.Clear();
			Physics2D.Reset();
		}

		// Every live object in the scene (not prefabs): each root followed by its children, depth first.
		public static IEnumerable<GameObject> SceneObjects()
		{
			List<GameObject> result = new List<GameObject>();
			foreach (GameObject go in s_Objects.ToArray())
				if (go.transform.parent == null && !go.m_Prefab && !go.m_Destroyed) AddTree(go.transform, result);
			return result;
		}

		static void AddTree(Transform t, List<GameObject> result)
		{
			result.Add(t.gameObject);
			foreach (Transform child in t.m_Children) AddTree(child, result);
		}

		// An object outside the scene: it gets no messages; Instantiate of it makes a scene object.
		internal static GameObject CreatePrefab(string name)
		{
			GameObject go = new GameObject(name);
			go.m_Prefab = true;
			return go;
		}

		// Input for the next frame only.
		public static void SetTouch(Vector2 screenPos, TouchPhase phase) { s_NextTouch = new Touch { position = screenPos, phase = phase }; }
		public static void PressKey(KeyCode key) { s_NextKey = key; }

		public static void Frame()
		{
			s_Frame++;
			s_Touch = s_NextTouch;
			s_Key = s_NextKey;
			s_NextTouch = null;
			s_NextKey = null;
			if (s_Touch.HasValue) s_MousePosition = s_Touch.Value.position;

			foreach (MonoBehaviour mb in Behaviours(false))
				if (!mb.m_Awoken && mb.gameObject.activeInHierarchy) SendAwake(mb);
			foreach (MonoBehaviour mb in Behaviours(true))
				if (!mb.m_Started && IsLive(mb)) { mb.m_Started = true; Send(mb, "Start"); }
			// Unity caps catch-up at Time.maximumDeltaTime; this loop has no cap, so a large
			// SpeedHack runs every step owed in one frame.
			for (; s_FixedTime <= s_GameTime + 1e-6; s_FixedTime += FixedDeltaTime)
			{
				Broadcast("FixedUpdate");
				Physics2D.Step(FixedDeltaTime);
			}
			RunInvokes();
			Broadcast("Update");
			Animator.Step(FixedStep * SpeedHack);
			// Unity calls OnGUI at least twice a frame, for layout and repaint; here it is sent
			// once.
			Broadcast("OnGUI");
			Physics2D.SendContacts();
			if (s_Touch.HasValue && s_Touch.Value.phase == TouchPhase.Began && Camera.main != null)
				Physics2D.SendMouseDown(Camera.main.ScreenToWorldPoint(s_Touch.Value.position));
			RunDestroys();

			s_Touch = null;
			s_Key = null;
			s_DeviceTime += FixedStep;
			s_GameTime += FixedStep * SpeedHack;
			FrameDone?.Invoke();
		}

		// --- messages ---

		static List<MonoBehaviour> Behaviours(bool started)
		{
			List<MonoBehaviour> result = new List<MonoBehaviour>();
			foreach (GameObject go in SceneObjects())
				if (go.activeInHierarchy)
					foreach (Component c in go.m_Components)
						if (c is MonoBehaviour mb && (!started || mb.m_Awoken)) result.Add(mb);
			return result;
		}

		static bool IsLive(MonoBehaviour mb) { return !mb.m_Destroyed && mb.enabled && mb.gameObject.activeInHierarchy && mb.gameObject.inScene; }

		static void Broadcast(string method)
		{
			foreach (MonoBehaviour mb in Behaviours(true))
				if (mb.m_Started && IsLive(mb)) Send(mb, method);
		}

		// Components made or activated in the scene get Awake once.
		internal static void SendAwake(Component c)
		{
			if (c.m_Awoken || s_HoldAwake || !c.gameObject.inScene) return;
			c.m_Awoken = true;
			if (c is MonoBehaviour mb) Send(mb, "Awake");
		}

		internal static void AwakeTree(GameObject go)
		{
			if (!go.inScene) return;
			foreach (Component c in go.m_Components.ToArray()) if (go.activeInHierarchy) SendAwake(c);
			foreach (Transform child in go.transform.m_Children.ToArray())
				if (child.gameObject.active) AwakeTree(child.gameObject);
		}

		// Calls the script's method of that name (any access), if it has one; a thrown exception is logged as Unity does.
		internal static bool Send(MonoBehaviour mb, string method, params object[] args)
		{
			MethodInfo m = FindMethod(mb.GetType(), method, args.Length);
			if (m == null) return false;
			try { m.Invoke(mb, args); }
			catch (TargetInvocationException e) { Out.WriteLine(e.InnerException.GetType().Name + ": " + e.InnerException.Message + " (" + mb.GetType().Name + "." + method + ")\n" + e.InnerException.StackTrace); }
			return true;
		}

		static MethodInfo FindMethod(Type type, string name, int argCount)
		{
			if (s_Methods.TryGetValue((type, name, argCount), out MethodInfo found)) return found;
			for (Type t = type; t != null && t != typeof(MonoBehaviour) && found == null; t = t.BaseType)
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (m.Name == name && m.GetParameters().Length == argCount) { found = m; break; }
			s_Methods[(type, name, argCount)] = found;
			return found;
		}

		internal static IEnumerable<MonoBehaviour> AllBehaviours()
		{
			foreach (GameObject go in SceneObjects())
				foreach (Component c in go.m_Components.ToArray())
					if (c is MonoBehaviour mb) yield return mb;
		}

		// --- Invoke timers on the game clock ---

		internal static void AddInvoke(MonoBehaviour target, string method, float delay, float repeat)
		{
			s_Invokes.Add(new Invocation { target = target, method = method, due = s_GameTime + delay, repeat = repeat, frame = s_Frame });
		}

		internal static void CancelInvoke(MonoBehaviour target, string method)
		{
			s_Invokes.RemoveAll(i => i.target == target && (method == null || i.method == method));
		}

		internal static bool IsInvoking(MonoBehaviour target, string method)
		{
			return s_Invokes.Exists(i => i.target == target && i.method == method);
		}

		static void RunInvokes()
		{
			List<Invocation> due = s_Invokes.FindAll(i => i.due <= s_GameTime + 1e-6 && i.frame < s_Frame);
			due.Sort((a, b) => a.due.CompareTo(b.due));
			foreach (Invocation i in due)
			{
				if (!s_Invokes.Contains(i)) continue;
				if (i.target.m_Destroyed) { s_Invokes.Remove(i); continue; }
				if (i.repeat >= 0f) { i.due += i.repeat; i.frame = s_Frame; }
				else s_Invokes.Remove(i);
				if (!Send(i.target, i.method))
					Out.WriteLine("Trying to Invoke method: " + i.target.GetType().Name + "." + i.method + " couldn't be called.");
			}
		}

		// --- deferred Destroy ---

		internal static void ScheduleDestroy(Object obj, float delay)
		{
			s_Destroys.Add(new KeyValuePair<Object, double>(obj, s_GameTime + delay));
		}

		static void RunDestroys()
		{
			List<KeyValuePair<Object, double>> due = s_Destroys.FindAll(d => d.Value <= s_GameTime + 1e-6);
			s_Destroys.RemoveAll(d => d.Value <= s_GameTime + 1e-6);
			foreach (KeyValuePair<Object, double> d in due)
			{
				Object obj = d.Key;
				if (obj.m_Destroyed) continue;
				// Unlike Unity, a destroyed object's scripts get no OnDisable or OnDestroy, and a
				// Transform passed to Destroy is silently skipped where Unity logs an error.
				if (obj is GameObject go)
				{
					go.transform.parent = null;
					MarkDestroyed(go);
				}
				else if (obj is Component c && !(c is Transform))
				{
					c.m_Destroyed = true;
					c.gameObject.m_Components.Remove(c);
				}
				else if (!(obj is Component)) obj.m_Destroyed = true;
			}
			s_Objects.RemoveAll(go => go.m_Destroyed);
		}

		static void MarkDestroyed(GameObject go)
		{
			go.m_Destroyed = true;
			foreach (Component c in go.m_Components) c.m_Destroyed = true;
			foreach (Transform child in go.transform.m_Children) MarkDestroyed(child.gameObject);
		}
	}
}
