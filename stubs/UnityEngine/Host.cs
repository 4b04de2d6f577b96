// Stand-in for the Unity player's main loop, run by the host program (the example or a test):
// scenes registered by name, one Frame() call per frame (Start, what the network brought,
// FixedUpdate, Update, Invoke, coroutines, animators, LateUpdate, OnGUI, then pending Destroy
// and LoadLevel), messages by name and Instantiate. Also the engine's static services:
// Application, Time, Screen, Input, Debug, PlayerPrefs, SystemInfo, QualitySettings and Resources.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
	public static class Host
	{
		internal static readonly List<GameObject> Objects = new List<GameObject>();
		static readonly List<string> sceneNames = new List<string>();
		static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		static readonly List<Component> awaiting = new List<Component>();
		static readonly HashSet<Component> started = new HashSet<Component>();
		static readonly HashSet<Component> awoken = new HashSet<Component>();
		static readonly List<KeyValuePair<Object, float>> destroyQueue = new List<KeyValuePair<Object, float>>();
		static readonly List<Invocation> invokes = new List<Invocation>();
		static readonly List<Routine> routines = new List<Routine>();
		/// <summary>The prefabs by name, for Network.Instantiate in the other copy.</summary>
		internal static readonly Dictionary<string, GameObject> Prefabs = new Dictionary<string, GameObject>();
		static string pendingLevel;
		static int loading;

		/// <summary>What Debug.Log printed, and what Application.OpenURL opened, in order.</summary>
		public static readonly List<string> Log = new List<string>();
		public static readonly List<string> OpenedUrls = new List<string>();
		/// <summary>Called with each log line as it is written.</summary>
		public static Action<string> LogWriter;
		public static bool QuitRequested;
		public static int FrameCount;
		/// <summary>Unscaled seconds per frame.</summary>
		public static float FrameTime = 0.02f;

		class Invocation { public MonoBehaviour target; public string method; public float time, rate; }
		class Routine { public MonoBehaviour owner; public Stack<IEnumerator> stack = new Stack<IEnumerator>(); public object wait; public Coroutine handle; }

		/// <summary>Registers a scene builder under a level name; the order gives the level index.</summary>
		public static void RegisterScene(string name, Action build)
		{
			if (!scenes.ContainsKey(name)) sceneNames.Add(name);
			scenes[name] = build;
		}

		/// <summary>Starts over: no objects, no scenes, time 0, default settings.</summary>
		public static void Reset()
		{
			foreach (GameObject go in Objects.ToArray()) go.OnDestroyed();
			Objects.Clear(); sceneNames.Clear(); scenes.Clear(); awaiting.Clear(); started.Clear(); awoken.Clear();
			destroyQueue.Clear(); invokes.Clear(); routines.Clear(); Log.Clear(); OpenedUrls.Clear(); Prefabs.Clear();
			pendingLevel = null; loading = 0; QuitRequested = false; FrameCount = 0; FrameTime = 0.02f;
			PlayerPrefs.Reload(); Time.Reset(); Random.Reset(); Input.Clear(); GUI.Reset(); Network.Reset();
			Application.loadedLevel = -1; Application.loadedLevelName = "";
			AudioListener.volume = 1; QualitySettings.level = -1; Resources.Clear(); Handheld.Vibrations.Clear();
		}

		/// <summary>Loads a scene at once (the host's first load); scripts use Application.LoadLevel.</summary>
		public static void LoadScene(string name) { pendingLevel = name; DoLoad(false); }

		/// <summary>Builds objects as a scene does: their Awake/OnEnable run after build returns.</summary>
		public static void Build(Action build)
		{
			int first = awaiting.Count;
			loading++;
			try { build(); }
			finally { loading--; }
			if (loading == 0) AwakePending();
		}

		/// <summary>Makes an object an asset (a prefab): outside the scene, its scripts do not run.</summary>
		public static GameObject Prefab(GameObject go)
		{
			foreach (Transform t in go.transform.Hierarchy()) { t.gameObject.prefab = true; Objects.Remove(t.gameObject); }
			awaiting.RemoveAll(c => c.go.prefab);
			Prefabs[go.name] = go;
			return go;
		}

		/// <summary>Runs one frame.</summary>
		public static void Frame()
		{
			FrameCount++;
			Time.Advance(FrameTime);
			RunStarts();
			Network.Poll();
			while (Time.fixedTime + Time.fixedDeltaTime <= Time.time + 1e-6f)
			{
				Time.fixedTime += Time.fixedDeltaTime;
				Time.inFixed = true;
				Call("FixedUpdate");
				Time.inFixed = false;
			}
			Call("Update");
			RunInvokes();
			RunRoutines();
			foreach (GameObject go in Objects.ToArray())
				if (go.activeInHierarchy)
					foreach (Component c in go.components.ToArray())
					{
						if (c is Animator && ((Animator)c).enabled) ((Animator)c).Advance(Time.deltaTime);
						else if (c is AudioSource && ((AudioSource)c).enabled) ((AudioSource)c).Advance(FrameTime);
					}
			Call("LateUpdate");
			GUI.RunFrame();
			EndOfFrame();
			Input.EndFrame();
		}

		static void RunStarts()
		{
			foreach (Component c in awaiting.ToArray())
			{
				Behaviour b = c as Behaviour;
				if (c.destroyed || !c.go.activeInHierarchy || (b != null && !b.enabled) || started.Contains(c)) continue;
				started.Add(c);
				awaiting.Remove(c);
				if (c is MonoBehaviour) Deliver(c, "Start");
			}
		}

		static void Call(string method) { ForEachScript(m => Deliver(m, method)); }

		// Each started, enabled script of an active object, checked again just before its turn (an
		// earlier one may have switched it off).
		internal static void ForEachScript(Action<MonoBehaviour> action)
		{
			foreach (GameObject go in Objects.ToArray())
				foreach (Component c in go.components.ToArray())
					if (c is MonoBehaviour && !c.destroyed && ((MonoBehaviour)c).enabled && started.Contains(c) && go.activeInHierarchy) action((MonoBehaviour)c);
		}

		internal static void Register(GameObject go) { Objects.Add(go); }
		internal static bool Started(Component c) { return started.Contains(c); }

		internal static void ComponentAdded(Component c)
		{
			awaiting.Add(c);
			if (loading == 0 && c.go.activeInHierarchy && !c.go.prefab) AwakeOne(c);
		}

		static void AwakePending()
		{
			foreach (Component c in awaiting.ToArray())
				if (!awoken.Contains(c) && !c.destroyed && c.go.activeInHierarchy) AwakeOne(c);
		}

		static void AwakeOne(Component c)
		{
			awoken.Add(c);
			if (!(c is MonoBehaviour)) return;
			Deliver(c, "Awake");
			Behaviour b = (Behaviour)c;
			if (!c.destroyed && b.enabled && c.go.activeInHierarchy) Deliver(c, "OnEnable");
		}

		internal static void ActivationChanged(GameObject go, bool active)
		{
			foreach (Component c in go.components.ToArray())
			{
				if (!(c is MonoBehaviour) || c.destroyed) continue;
				if (active && !awoken.Contains(c)) { if (!awaiting.Contains(c)) awaiting.Add(c); AwakeOne(c); }
				else if (((Behaviour)c).enabled) Deliver(c, active ? "OnEnable" : "OnDisable");
			}
			foreach (Transform child in go.transform.children.ToArray())
				if (child.gameObject.activeSelf) ActivationChanged(child.gameObject, active);
			if (!active) routines.RemoveAll(r => r.owner.go == go);
		}

		internal static void EnabledChanged(Behaviour b)
		{
			if (b.go == null || !b.go.activeInHierarchy || !(b is MonoBehaviour)) return;
			// Before its Awake (a scene still being built) no OnEnable was sent, so no OnDisable is due.
			if (!awoken.Contains(b)) return;
			Deliver(b, b.enabled ? "OnEnable" : "OnDisable");
			if (b.enabled && !started.Contains(b) && !awaiting.Contains(b)) awaiting.Add(b);
		}

		// ---- messages ----
		static readonly Dictionary<(Type, string, bool), MethodInfo> methodCache = new Dictionary<(Type, string, bool), MethodInfo>();

		internal static MethodInfo FindMethod(Type type, string name, bool withArgument)
		{
			var key = (type, name, withArgument);
			MethodInfo found;
			if (methodCache.TryGetValue(key, out found)) return found;
			for (Type t = type; t != null && t != typeof(MonoBehaviour) && found == null; t = t.BaseType)
			{
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (m.Name != name) continue;
					int n = m.GetParameters().Length;
					if (n == (withArgument ? 1 : 0)) { found = m; break; }
					if (n <= 1 && found == null) found = m;
				}
			}
			methodCache[key] = found;
			return found;
		}

		internal static int Deliver(Component c, string method, object value = null, bool hasValue = false)
		{
			MethodInfo m = FindMethod(c.GetType(), method, hasValue);
			if (m == null) return 0;
			ParameterInfo[] ps = m.GetParameters();
			object[] args = ps.Length == 0 ? null : new[] { hasValue ? value : (ps[0].ParameterType.IsValueType ? Activator.CreateInstance(ps[0].ParameterType) : null) };
			try
			{
				object result = m.Invoke(m.IsStatic ? null : c, args);
				if (result is IEnumerator && c is MonoBehaviour) StartCoroutine((MonoBehaviour)c, (IEnumerator)result);
			}
			catch (TargetInvocationException e) { Report(e.InnerException, c.GetType().Name + "." + method); }
			return 1;
		}

		// A script's exception is logged, as Unity does, and the frame goes on.
		internal static void Report(Exception e, string where)
		{
			Debug.LogError(e.GetType().Name + ": " + e.Message + " (" + where + ")\n" + e.StackTrace);
		}

		internal static int Deliver(GameObject go, string method, object value, bool hasValue)
		{
			if (!go.activeInHierarchy) return 0;
			int n = 0;
			foreach (Component c in go.components.ToArray()) if (c is MonoBehaviour && !c.destroyed) n += Deliver(c, method, value, hasValue);
			return n;
		}

		internal static void Send(GameObject go, string method, object value, bool hasValue, SendMessageOptions options)
		{
			if (Deliver(go, method, value, hasValue) == 0 && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("SendMessage " + method + " has no receiver!");
		}

		/// <summary>Sends a message to every active script, as Unity does for engine events.</summary>
		public static void Broadcast(string method, object value = null, bool hasValue = false)
		{
			foreach (GameObject go in Objects.ToArray()) Deliver(go, method, value, hasValue);
		}

		// ---- Invoke and coroutines ----
		internal static void AddInvoke(MonoBehaviour b, string method, float delay, float rate)
		{
			invokes.Add(new Invocation { target = b, method = method, time = Time.time + delay, rate = rate });
		}
		internal static void CancelInvoke(MonoBehaviour b, string method)
		{
			invokes.RemoveAll(i => i.target == (object)b && (method == null || i.method == method));
		}
		internal static bool IsInvoking(MonoBehaviour b, string method)
		{
			return invokes.Exists(i => i.target == (object)b && i.method == method);
		}
		static void RunInvokes()
		{
			foreach (Invocation i in invokes.ToArray())
			{
				if (!invokes.Contains(i)) continue;
				if (i.target.destroyed) { invokes.Remove(i); continue; }
				if (i.time > Time.time + 1e-6f || !i.target.go.activeInHierarchy) continue;
				if (i.rate < 0) invokes.Remove(i); else i.time += Mathf.Max(i.rate, 1e-4f);
				Deliver(i.target, i.method);
			}
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator e)
		{
			Routine r = new Routine { owner = owner, handle = new Coroutine() };
			r.stack.Push(e);
			Step(r);
			if (!r.handle.done) routines.Add(r);
			return r.handle;
		}
		static bool Waiting(object w)
		{
			if (w is WaitForSeconds) return Time.time < ((WaitForSeconds)w).seconds;
			// A frame with a download in flight lasts its real time, as on the device.
			if (w is WWW) return !((WWW)w).Wait(FrameTime);
			if (w is Coroutine) return !((Coroutine)w).done;
			return false;
		}
		static void Step(Routine r)
		{
			while (r.stack.Count > 0)
			{
				IEnumerator e = r.stack.Peek();
				bool more;
				try { more = e.MoveNext(); }
				catch (Exception ex) { Report(ex, "coroutine of " + r.owner.GetType().Name); r.stack.Clear(); break; }
				if (!more) { r.stack.Pop(); continue; }
				object y = e.Current;
				if (y is IEnumerator) { r.stack.Push((IEnumerator)y); continue; }
				if (y is WaitForSeconds) y = new WaitForSeconds(Time.time + ((WaitForSeconds)y).seconds);
				r.wait = y;
				return;
			}
			r.handle.done = true;
		}
		static void RunRoutines()
		{
			foreach (Routine r in routines.ToArray())
			{
				if (r.owner.destroyed) { routines.Remove(r); continue; }
				if (Waiting(r.wait)) continue;
				Step(r);
				if (r.handle.done) routines.Remove(r);
			}
		}

		// ---- Destroy, LoadLevel ----
		internal static void ScheduleDestroy(Object o, float at) { destroyQueue.Add(new KeyValuePair<Object, float>(o, at)); }

		internal static void DestroyNow(Object o)
		{
			if (o.destroyed) return;
			GameObject go = o as GameObject;
			Component c = o as Component;
			if (go != null)
			{
				foreach (Transform t in go.transform.Hierarchy())
				{
					foreach (Component k in t.gameObject.components.ToArray())
					{
						if (k is MonoBehaviour && t.gameObject.activeInHierarchy && ((Behaviour)k).enabled && awoken.Contains(k)) Deliver(k, "OnDisable");
						if (k is MonoBehaviour && awoken.Contains(k)) Deliver(k, "OnDestroy");
					}
				}
				foreach (Transform t in go.transform.Hierarchy())
				{
					foreach (Component k in t.gameObject.components) Forget(k);
					Objects.Remove(t.gameObject);
					t.gameObject.OnDestroyed();
				}
				if (go.transform.parentT != null) go.transform.parentT.children.Remove(go.transform);
			}
			else if (c != null)
			{
				if (c is Transform) { DestroyNow(c.go); return; }
				if (c is MonoBehaviour && c.go.activeInHierarchy && ((Behaviour)c).enabled && awoken.Contains(c)) Deliver(c, "OnDisable");
				if (c is MonoBehaviour && awoken.Contains(c)) Deliver(c, "OnDestroy");
				c.go.components.Remove(c);
				Forget(c);
			}
			else o.OnDestroyed();
		}

		static void Forget(Component c)
		{
			c.OnDestroyed();
			awaiting.Remove(c); started.Remove(c); awoken.Remove(c);
			invokes.RemoveAll(i => i.target == (object)c);
			routines.RemoveAll(r => r.owner == (object)c);
		}

		static void EndOfFrame()
		{
			foreach (var d in destroyQueue.ToArray())
			{
				if (d.Value > Time.time + 1e-6f) continue;
				destroyQueue.Remove(d);
				DestroyNow(d.Key);
			}
			if (pendingLevel != null) DoLoad(true);
		}

		// Level names match whatever their case, as in Unity ("mainmenu2" loads "Mainmenu2").
		internal static void RequestLoad(string name)
		{
			string found = sceneNames.Find(n => string.Equals(n, name, StringComparison.OrdinalIgnoreCase));
			if (found == null) { Debug.LogError("Level '" + name + "' (-1) couldn't be loaded because it has not been added to the build settings."); return; }
			pendingLevel = found;
		}
		internal static void RequestLoad(int index)
		{
			if (index < 0 || index >= sceneNames.Count) { Debug.LogError("Level " + index + " couldn't be loaded."); return; }
			pendingLevel = sceneNames[index];
		}
		internal static bool LoadPending { get { return pendingLevel != null; } }

		// Unity sends OnLevelWasLoaded for every load but the first scene's.
		static void DoLoad(bool notify)
		{
			string name = pendingLevel;
			pendingLevel = null;
			foreach (GameObject go in Objects.ToArray())
				if (!go.persistent && go.transform.parentT == null && !go.destroyed) DestroyNow(go);
			destroyQueue.RemoveAll(d => d.Key.destroyed);
			Application.loadedLevel = sceneNames.IndexOf(name);
			Application.loadedLevelName = name;
			NetworkView.sceneViews = 0;
			Build(scenes[name]);
			if (notify) Broadcast("OnLevelWasLoaded", Application.loadedLevel, true);
		}

		// ---- Instantiate ----
		internal static Object Clone(Object original, Vector3? position, Quaternion? rotation)
		{
			GameObject source = original as GameObject ?? (original as Component)?.go;
			if (source == null)
			{
				Object copy = (Object)Activator.CreateInstance(original.GetType(), true);
				foreach (FieldInfo f in original.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
					f.SetValue(copy, f.GetValue(original));
				copy.name = original.name + "(Clone)";
				return copy;
			}
			Dictionary<object, object> map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
			List<KeyValuePair<Component, Component>> pairs = new List<KeyValuePair<Component, Component>>();
			loading++;
			GameObject root = null;
			try
			{
				root = CloneTree(source.transform, null, map, pairs).gameObject;
				Func<object, object> remap = v => Remap(v, map);
				foreach (var p in pairs) p.Value.CopyFrom(p.Key, remap);
				root.name = source.name + "(Clone)";
				root.transform.localPosition = position ?? source.transform.position;
				root.transform.localRotation = rotation.HasValue ? rotation.Value.Normalized() : source.transform.rotation;
			}
			finally { loading--; }
			if (loading == 0) AwakePending();
			return original is GameObject ? (Object)root : (Object)map[original];
		}

		static Transform CloneTree(Transform src, Transform parent, Dictionary<object, object> map, List<KeyValuePair<Component, Component>> pairs)
		{
			GameObject go = new GameObject(src.name);
			go.tag = src.gameObject.tag; go.layer = src.gameObject.layer; go.activeSelfFlag = src.gameObject.activeSelfFlag;
			map[src.gameObject] = go;
			foreach (Component c in src.gameObject.components)
			{
				if (c.destroyed) continue;
				Component n = c is Transform ? go.transform : go.AddComponentInternal(c.GetType());
				if (!(c is Transform)) awaiting.Add(n);
				map[c] = n;
				pairs.Add(new KeyValuePair<Component, Component>(c, n));
			}
			if (parent != null) { go.transform.parentT = parent; parent.children.Add(go.transform); }
			foreach (Transform child in src.children) CloneTree(child, go.transform, map, pairs);
			return go.transform;
		}

		static object Remap(object v, Dictionary<object, object> map)
		{
			if (v == null) return null;
			object mapped;
			if (map.TryGetValue(v, out mapped)) return mapped;
			Array a = v as Array;
			if (a != null && typeof(Object).IsAssignableFrom(a.GetType().GetElementType()))
			{
				Array copy = (Array)a.Clone();
				for (int i = 0; i < copy.Length; i++) copy.SetValue(Remap(copy.GetValue(i), map), i);
				return copy;
			}
			IList list = v as IList;
			if (list != null && v.GetType().IsGenericType && typeof(Object).IsAssignableFrom(v.GetType().GetGenericArguments()[0]))
			{
				IList copy = (IList)Activator.CreateInstance(v.GetType());
				foreach (object o in list) copy.Add(Remap(o, map));
				return copy;
			}
			ICloneable state = v as ICloneable;
			if (state != null && !(v is string) && !(v is Array)) return state.Clone();
			return v;
		}
	}

	/// <summary>
	/// Only these seven platforms exist in this stub; Unity's RuntimePlatform has many more members
	/// and numbers them differently.
	/// </summary>
	public enum RuntimePlatform { OSXEditor, OSXPlayer, WindowsPlayer, WindowsEditor, IPhonePlayer, Android, LinuxPlayer }
	/// <summary>
	/// Unity's SystemLanguage lists many more languages, in alphabetical order, so these members
	/// and their numbers differ from it.
	/// </summary>
	public enum SystemLanguage { English, Russian, Ukrainian, Belarusian, German, French, Spanish, Unknown }

	public static class Application
	{
		/// <summary>
		/// A fixed Android value unless the host assigns another, unlike Unity, where platform
		/// reports the player actually running.
		/// </summary>
		public static RuntimePlatform platform = RuntimePlatform.Android;
		public static SystemLanguage systemLanguage = SystemLanguage.English;
		public static int loadedLevel { get; internal set; }
		public static string loadedLevelName { get; internal set; }
		public static bool isLoadingLevel { get { return Host.LoadPending; } }
		/// <summary>
		/// A folder under the temp path, unlike Unity, where dataPath points to the game's own data
		/// folder.
		/// </summary>
		public static string dataPath = Path.Combine(Path.GetTempPath(), "game-data");
		public static string bundleIdentifier = "com.example.fighting";
		public static void LoadLevel(string name) { Host.RequestLoad(name); }
		public static void LoadLevel(int index) { Host.RequestLoad(index); }
		/// <summary>
		/// Nothing is opened here, unlike Unity, which hands the URL to the system browser or app;
		/// the URL is only recorded and logged.
		/// </summary>
		public static void OpenURL(string url) { Host.OpenedUrls.Add(url); Debug.Log("OpenURL " + url); }
		/// <summary>
		/// Only a flag is raised for the host to read, unlike Unity, whose Quit ends the player.
		/// </summary>
		public static void Quit() { Host.QuitRequested = true; }
	}

	public static class Time
	{
		/// <summary>
		/// Unlike Unity, which returns fixedTime when read inside FixedUpdate, this stays at the
		/// frame's time during the FixedUpdate loop in Host.Frame.
		/// </summary>
		public static float time { get; private set; }
		public static float fixedTime { get; internal set; }
		/// <summary>
		/// Advanced by Host.FrameTime each frame rather than by the real clock, unlike Unity; 50
		/// frames at 0.02 give about 1.0 seconds however long they really took.
		/// </summary>
		public static float realtimeSinceStartup { get; private set; }
		public static float timeScale = 1;
		public static float fixedDeltaTime = 0.02f;
		static float frameDelta;
		internal static bool inFixed;
		public static float deltaTime { get { return inFixed ? fixedDeltaTime : frameDelta * timeScale; } }
		internal static void Advance(float dt) { frameDelta = dt; time += dt * timeScale; realtimeSinceStartup += dt; }
		internal static void Reset() { time = 0; fixedTime = 0; realtimeSinceStartup = 0; timeScale = 1; fixedDeltaTime = 0.02f; frameDelta = 0; inFixed = false; }
	}

	public static class Screen
	{
		/// <summary>
		/// Fixed at 1280 by 720 unless the host sets them, unlike Unity, which reports the real
		/// screen or window size and does not let scripts assign it.
		/// </summary>
		public static int width = 1280;
		public static int height = 720;
	}

	public static class Debug
	{
		public static void Log(object message) { Write(message == null ? "Null" : message.ToString()); }
		/// <summary>
		/// Unity marks the entry as an error in its console; here the text only gets an "Error: "
		/// prefix in Host.Log.
		/// </summary>
		public static void LogError(object message) { Write("Error: " + message); }
		/// <summary>
		/// Draws nothing, unlike Unity, which shows the line in the editor's Scene view.
		/// </summary>
		public static void DrawLine(Vector3 start, Vector3 end) { }
		static void Write(string s)
		{
			Host.Log.Add(s);
			if (Host.LogWriter != null) Host.LogWriter(s);
		}
	}

	public static class SystemInfo
	{
		/// <summary>
		/// Fixed device values, unlike Unity's SystemInfo, which reads the actual hardware and OS.
		/// </summary>
		public static string operatingSystem = "Android OS 4.4.2 / API-19";
		public static string deviceModel = "Stand-in phone";
		public static string deviceName = "stand-in";
		public static string graphicsDeviceName = "Stand-in GPU";
		public static string graphicsDeviceVendor = "Stand-in";
		public static string graphicsDeviceVersion = "OpenGL ES 2.0";
		public static int graphicsDeviceID = 1;
		public static int graphicsMemorySize = 256;
		public static int graphicsPixelFillrate = -1;
		public static int graphicsShaderLevel = 30;
		public static int maxTextureSize = 4096;
		public static bool supportsShadows = false;
		public static bool supportsImageEffects = true;
		public static bool supportsRenderTextures = true;
		public static bool supportsRenderToCubemap = true;
		public static bool supportsVertexPrograms = true;
	}

	/// <summary>The phone's vibrator (a device): nothing buzzes; each pattern asked for (the Android
	/// vibrator's pause, buzz, pause ... in ms) is recorded for the host.</summary>
	public static class Handheld
	{
		public static readonly List<long[]> Vibrations = new List<long[]>();
		/// <summary>
		/// Unity's Handheld.Vibrate takes no argument; this one takes a pattern.
		/// </summary>
		public static void Vibrate(long[] pattern) { Vibrations.Add(pattern); }
	}

	public static class QualitySettings
	{
		// Unity keeps the level chosen in PlayerPrefs, so it holds after a restart (3 until one is set).
		internal static int level = -1;
		public static string[] names = { "Fastest", "Fast", "Simple", "Good", "Beautiful", "Fantastic" };
		public static int GetQualityLevel() { if (level < 0) level = PlayerPrefs.GetInt("UnityGraphicsQuality", 3); return level; }
		public static void SetQualityLevel(int index, bool applyExpensiveChanges)
		{
			level = Mathf.Clamp(index, 0, names.Length - 1);
			PlayerPrefs.SetInt("UnityGraphicsQuality", level);
		}
	}

	/// <summary>Kept in a text file (one key a line), so values survive a restart of the program.</summary>
	public static class PlayerPrefs
	{
		/// <summary>
		/// Unity keeps PlayerPrefs in the registry, a plist or the app's shared preferences
		/// depending on platform; here they go to a tab-separated text file named by
		/// PLAYERPREFS_FILE or under the temp path.
		/// </summary>
		static string file = Environment.GetEnvironmentVariable("PLAYERPREFS_FILE") ?? Path.Combine(Path.GetTempPath(), "game-playerprefs.txt");
		static Dictionary<string, object> values;

		/// <summary>The file the values are kept in; setting it reads that file.</summary>
		public static string FilePath { get { return file; } set { file = value; values = null; } }

		static Dictionary<string, object> Values
		{
			get
			{
				if (values != null) return values;
				values = new Dictionary<string, object>();
				if (!File.Exists(file)) return values;
				foreach (string line in File.ReadAllLines(file))
				{
					string[] p = line.Split('\t');
					if (p.Length < 3) continue;
					string v = Uri.UnescapeDataString(p[2]);
					if (p[1] == "i") values[p[0]] = int.Parse(v);
					else if (p[1] == "f") values[p[0]] = float.Parse(v, System.Globalization.CultureInfo.InvariantCulture);
					else values[p[0]] = v;
				}
				return values;
			}
		}

		// A restart of the program: what was set is written, as Unity does on quit, and read back.
		internal static void Reload() { if (values != null) Save(); values = null; }

		public static void Save()
		{
			List<string> lines = new List<string>();
			foreach (var kv in Values)
			{
				string type = kv.Value is int ? "i" : kv.Value is float ? "f" : "s";
				string v = kv.Value is float ? ((float)kv.Value).ToString("R", System.Globalization.CultureInfo.InvariantCulture) : kv.Value.ToString();
				lines.Add(kv.Key + "\t" + type + "\t" + Uri.EscapeDataString(v));
			}
			File.WriteAllLines(file, lines);
		}

		static void Set(string key, object v) { Values[key] = v; }
		public static void SetInt(string key, int value) { Set(key, value); }
		public static void SetFloat(string key, float value) { Set(key, value); }
		public static void SetString(string key, string value) { Set(key, value); }
		public static int GetInt(string key) { return GetInt(key, 0); }
		public static int GetInt(string key, int defaultValue) { object v; return Values.TryGetValue(key, out v) && v is int ? (int)v : defaultValue; }
		public static float GetFloat(string key) { return GetFloat(key, 0); }
		public static float GetFloat(string key, float defaultValue) { object v; return Values.TryGetValue(key, out v) && v is float ? (float)v : defaultValue; }
		public static bool HasKey(string key) { return Values.ContainsKey(key); }
		public static void DeleteKey(string key) { Values.Remove(key); }
	}

	/// <summary>Missing art: blank placeholders that the host registers under their names.</summary>
	public static class Resources
	{
		static readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();
		public static void Add(string name, Object asset) { asset.name = name; assets[name] = asset; }
		internal static void Clear() { assets.Clear(); }
		/// <summary>
		/// Only assets given to Add are found, unlike Unity, which loads from the project's
		/// Resources folders; an unknown path gives null, as in Unity.
		/// </summary>
		public static Object Load(string path) { Object o; return assets.TryGetValue(path, out o) ? o : null; }
	}
}
