// The host API of this engine stand-in. Not part of Unity's API: what the player itself does
// (the scene's objects, the player loop, Instantiate and Destroy, messages found by name, the
// clock, input and the data folder), driven by the example and the tests.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
	public static class EngineHost
	{
		static readonly List<GameObject> objects = new List<GameObject>();
		static readonly List<Object> pendingDestroys = new List<Object>();
		static readonly List<Invocation> invocations = new List<Invocation>();
		static readonly Dictionary<string, MethodInfo[]> messageCache = new Dictionary<string, MethodInfo[]>();
		static readonly List<AsyncOperation> operations = new List<AsyncOperation>();

		class Invocation
		{
			public MonoBehaviour behaviour;
			public string methodName;
			public float time;
		}

		/// <summary>
		/// The folder that holds Application.dataPath and persistentDataPath.
		/// </summary>
		public static string DataFolder { get; set; } = Path.Combine(Path.GetTempPath(), "game-host");

		static readonly RuntimePlatform hostPlatform = OperatingSystem.IsWindows() ? RuntimePlatform.WindowsPlayer : OperatingSystem.IsMacOS() ? RuntimePlatform.OSXPlayer : RuntimePlatform.LinuxPlayer;

		/// <summary>
		/// The platform the player runs as (Application.platform): the host's own until set.
		/// </summary>
		public static RuntimePlatform Platform { get; set; } = hostPlatform;

		// ---- The player loop ----

		/// <summary>
		/// One frame: Start for scripts that have not started, Update, due Invokes, LateUpdate,
		/// finished asynchronous operations, OnGUI, then the destroys asked for.
		/// </summary>
		public static void Step(float deltaTime)
		{
			Time.unscaledDeltaTime = deltaTime;
			Time.deltaTime = deltaTime * Time.timeScale;
			Time.time += Time.deltaTime;
			Time.realtimeSinceStartup += deltaTime;
			Time.frameCount++;

			List<MonoBehaviour> behaviours = RunningBehaviours();
			foreach (MonoBehaviour b in behaviours)
				if (!b.started && b.running)
				{
					b.started = true;
					CallMessage(b, "Start", null);
				}
			foreach (MonoBehaviour b in behaviours)
				if (b.started && b.running)
					CallMessage(b, "Update", null);

			foreach (Invocation call in invocations.ToArray())
				if (call.time <= Time.time)
				{
					invocations.Remove(call);
					if (!call.behaviour.isDestroyed)
						CallMessage(call.behaviour, call.methodName, null);
				}

			foreach (MonoBehaviour b in behaviours)
				if (b.started && b.running)
					CallMessage(b, "LateUpdate", null);

			foreach (AsyncOperation operation in operations.ToArray())
			{
				operations.Remove(operation);
				operation.Finish();
			}

			GUI.labels.Clear();
			foreach (MonoBehaviour b in behaviours)
				if (b.started && b.running)
					CallMessage(b, "OnGUI", null);
			GUI.clicks.Clear();

			foreach (Object pending in pendingDestroys.ToArray())
			{
				pendingDestroys.Remove(pending);
				if (!pending.isDestroyed)
					DestroyNow(pending);
			}

			Input.pressedThisFrame.Clear();
		}

		/// <summary>
		/// Steps frames of deltaTime until the given seconds have passed.
		/// </summary>
		public static void Run(float seconds, float deltaTime)
		{
			int frames = (int)Math.Ceiling(seconds / deltaTime - 1e-4);
			for (int i = 0; i < frames; i++)
				Step(deltaTime);
		}

		/// <summary>
		/// Destroys every object and clears the clock, input, log callback, random seed, platform,
		/// screen, quality level and cursor.
		/// </summary>
		public static void Reset()
		{
			// Objects made while others are torn down (a singleton reached from OnDestroy) go too.
			while (objects.Exists(go => !go.isDestroyed && go.transform.parent == null))
				foreach (GameObject go in objects.ToArray())
					if (!go.isDestroyed && go.transform.parent == null)
						DestroyNow(go);
			objects.Clear();
			pendingDestroys.Clear();
			invocations.Clear();
			Time.deltaTime = Time.unscaledDeltaTime = Time.time = Time.realtimeSinceStartup = 0f;
			Time.frameCount = 0;
			Time.timeScale = 1f;
			Input.held.Clear();
			Input.pressedThisFrame.Clear();
			Input.axes.Clear();
			Application.logCallback = null;
			Random.InitState(0);
			operations.Clear();
			Resources.assets.Clear();
			GUI.labels.Clear();
			GUI.clicks.Clear();
			Platform = hostPlatform;
			Screen.SetResolution(1280, 720, false);
			QualitySettings.SetQualityLevel(0);
			Cursor.visible = true;
		}

		/// <summary>
		/// Loads another scene as the engine does: each root object that DontDestroyOnLoad did not
		/// keep is destroyed, then the scripts that remain get OnLevelWasLoaded(level).
		/// </summary>
		public static void LoadLevel(int level)
		{
			foreach (GameObject go in Objects())
				if (go.transform.parent == null && !go.keepOnLoad)
					DestroyNow(go);
			foreach (MonoBehaviour b in RunningBehaviours())
				CallMessage(b, "OnLevelWasLoaded", level);
		}

		/// <summary>
		/// Quits as the player does: OnApplicationQuit reaches every running script.
		/// </summary>
		public static void Quit()
		{
			foreach (MonoBehaviour b in RunningBehaviours())
				CallMessage(b, "OnApplicationQuit", null);
		}

		// ---- Input ----

		/// <summary>
		/// Presses or releases a key; a press counts as GetKeyDown in the next frame.
		/// </summary>
		public static void SetKey(KeyCode key, bool down)
		{
			SetButton(key.ToString(), down);
		}

		public static void SetButton(string buttonName, bool down)
		{
			if (down && Input.held.Add(buttonName))
				Input.pressedThisFrame.Add(buttonName);
			else if (!down)
				Input.held.Remove(buttonName);
		}

		public static void SetAxis(string axisName, float value)
		{
			Input.axes[axisName] = value;
		}

		// ---- Assets and the GUI ----

		/// <summary>
		/// Registers an asset that Resources.Load finds under the path; an asset of an asset bundle
		/// goes under the bundle's name, a slash and the asset's name.
		/// </summary>
		public static void RegisterAsset(string path, Object asset)
		{
			Resources.assets[path] = asset;
		}

		/// <summary>
		/// Clicks the GUI button with this text: the next OnGUI's Button returns true for it.
		/// </summary>
		public static void Click(string buttonText)
		{
			GUI.clicks.Add(buttonText);
		}

		/// <summary>
		/// The labels the last frame's OnGUI showed.
		/// </summary>
		public static List<string> GuiLabels
		{
			get { return new List<string>(GUI.labels); }
		}

		internal static void StartOperation(AsyncOperation operation)
		{
			operations.Add(operation);
		}

		// ---- Objects ----

		internal static void Register(GameObject go)
		{
			objects.Add(go);
		}

		internal static List<GameObject> Objects()
		{
			return objects.FindAll(go => !go.isDestroyed);
		}

		internal static List<Object> FindAll(Type type)
		{
			List<Object> found = new List<Object>();
			foreach (GameObject go in Objects())
			{
				if (!go.activeInHierarchy)
					continue;
				if (type.IsInstanceOfType(go))
					found.Add(go);
				foreach (Component c in go.components)
					if (type.IsInstanceOfType(c) && !c.isDestroyed)
						found.Add(c);
			}
			return found;
		}

		static List<MonoBehaviour> RunningBehaviours()
		{
			List<MonoBehaviour> found = new List<MonoBehaviour>();
			foreach (GameObject go in Objects())
				foreach (Component c in go.components)
				{
					MonoBehaviour b = c as MonoBehaviour;
					if (b != null && b.running)
						found.Add(b);
				}
			return found;
		}

		static List<MonoBehaviour> BehavioursBelow(GameObject go)
		{
			List<MonoBehaviour> found = new List<MonoBehaviour>();
			foreach (Component c in go.components.ToArray())
				if (c is MonoBehaviour)
					found.Add((MonoBehaviour)c);
			foreach (Transform child in go.transform.ChildList())
				found.AddRange(BehavioursBelow(child.gameObject));
			return found;
		}

		/// <summary>
		/// Adds the component; on an active object its Awake runs, then its OnEnable.
		/// </summary>
		internal static Component AddComponent(GameObject go, Type type)
		{
			foreach (RequireComponent required in type.GetCustomAttributes(typeof(RequireComponent), true))
				if (go.GetComponent(required.m_Type0) == null)
					AddComponent(go, required.m_Type0);
			Component c = (Component)Activator.CreateInstance(type, true);
			c.owner = go;
			go.components.Add(c);
			MonoBehaviour b = c as MonoBehaviour;
			if (b != null && go.activeInHierarchy)
				Wake(b);
			return c;
		}

		static void Wake(MonoBehaviour b)
		{
			if (!b.awoken)
			{
				b.awoken = true;
				CallMessage(b, "Awake", null);
			}
			if (b.enabled && !b.running && !b.isDestroyed && b.gameObject.activeInHierarchy)
			{
				b.running = true;
				CallMessage(b, "OnEnable", null);
			}
		}

		static void Sleep(MonoBehaviour b)
		{
			if (b.running)
			{
				b.running = false;
				CallMessage(b, "OnDisable", null);
			}
		}

		/// <summary>
		/// Runs Awake and OnEnable, or OnDisable, on the scripts whose object became active or inactive.
		/// </summary>
		internal static void ActiveChanged(GameObject go, bool wasActive)
		{
			bool isActive = go.activeInHierarchy;
			if (isActive == wasActive)
				return;
			foreach (MonoBehaviour b in BehavioursBelow(go))
			{
				if (!isActive)
					Sleep(b);
				else if (b.gameObject.activeInHierarchy)
					Wake(b);
			}
		}

		internal static void EnabledChanged(Behaviour behaviour)
		{
			MonoBehaviour b = behaviour as MonoBehaviour;
			if (b == null || !b.awoken || b.isDestroyed || !b.gameObject.activeInHierarchy)
				return;
			if (b.enabled)
				Wake(b);
			else
				Sleep(b);
		}

		internal static void AddInvoke(MonoBehaviour b, string methodName, float delay)
		{
			invocations.Add(new Invocation { behaviour = b, methodName = methodName, time = Time.time + delay });
		}

		// ---- Destroy ----

		internal static void QueueDestroy(Object obj)
		{
			pendingDestroys.Add(obj);
		}

		/// <summary>
		/// OnDisable then OnDestroy on the scripts that ran, and the object and all below it gone.
		/// </summary>
		internal static void DestroyNow(Object obj)
		{
			GameObject go = obj as GameObject;
			Component component = obj as Component;
			if (go != null)
			{
				List<MonoBehaviour> behaviours = BehavioursBelow(go);
				foreach (MonoBehaviour b in behaviours)
					Sleep(b);
				foreach (MonoBehaviour b in behaviours)
					if (b.awoken)
						CallMessage(b, "OnDestroy", null);
				MarkDestroyed(go);
				if (go.transform.parent != null)
					go.transform.parent = null;
			}
			else if (component != null && !(component is Transform))
			{
				MonoBehaviour b = component as MonoBehaviour;
				if (b != null)
				{
					Sleep(b);
					if (b.awoken)
						CallMessage(b, "OnDestroy", null);
				}
				component.gameObject.components.Remove(component);
				component.isDestroyed = true;
			}
			else if (component == null)
				obj.isDestroyed = true;
		}

		static void MarkDestroyed(GameObject go)
		{
			foreach (Transform child in go.transform.ChildList())
				MarkDestroyed(child.gameObject);
			foreach (Component c in go.components)
				c.isDestroyed = true;
			go.isDestroyed = true;
			objects.Remove(go);
		}

		// ---- Instantiate ----

		/// <summary>
		/// Copies a GameObject with its children and components (their public and SerializeField
		/// fields, references inside the copy pointing at the copy), then wakes the copy.
		/// </summary>
		internal static Object Clone(Object original)
		{
			GameObject source = original as GameObject;
			if (source == null && original is Component)
				source = ((Component)original).gameObject;
			if (source == null)
			{
				Object copy = (Object)typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(original, null);
				copy.name = original.name + "(Clone)";
				return copy;
			}

			Dictionary<Object, Object> map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
			GameObject root = CopyTree(source, map);
			foreach (KeyValuePair<Object, Object> pair in map)
				if (pair.Key is Component && !(pair.Key is Transform))
					CopyFields(pair.Key, pair.Value, pair.Key.GetType(), map);
			root.name = source.name + "(Clone)";
			ActiveChanged(root, false);
			return map[original];
		}

		static GameObject CopyTree(GameObject source, Dictionary<Object, Object> map)
		{
			GameObject go = new GameObject(source.name);
			go.layer = source.layer;
			go.tag = source.tag;
			go.SetActive(source.activeSelf);
			go.transform.localPosition = source.transform.localPosition;
			go.transform.localRotation = source.transform.localRotation;
			go.transform.localScale = source.transform.localScale;
			map[source] = go;
			map[source.transform] = go.transform;
			foreach (Component c in source.components)
			{
				if (c is Transform || c.isDestroyed)
					continue;
				Component copy = (Component)Activator.CreateInstance(c.GetType(), true);
				copy.owner = go;
				go.components.Add(copy);
				if (c is Behaviour)
					((Behaviour)copy).enabled = ((Behaviour)c).enabled;
				map[c] = copy;
			}
			foreach (Transform child in source.transform.ChildList())
				CopyTree(child.gameObject, map).transform.SetParent(go.transform, false);
			return go;
		}

		/// <summary>
		/// The serialized fields of the game's classes and of the engine's serializable values
		/// (curves); the engine's own object classes keep theirs out of reach, as in the engine.
		/// </summary>
		static void CopyFields(object source, object target, Type type, Dictionary<Object, Object> map)
		{
			for (Type t = type; t != null && (t.Assembly != typeof(Object).Assembly || !typeof(Object).IsAssignableFrom(t)); t = t.BaseType)
				foreach (FieldInfo field in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if ((!field.IsPublic && !field.IsDefined(typeof(SerializeField), false)) || field.IsNotSerialized || field.IsInitOnly)
						continue;
					if (typeof(Delegate).IsAssignableFrom(field.FieldType))
						continue;
					field.SetValue(target, CopyValue(field.GetValue(source), map));
				}
		}

		static object CopyValue(object value, Dictionary<Object, Object> map)
		{
			if (value == null)
				return null;
			Object unityObject = value as Object;
			if (unityObject != null)
			{
				Object mapped;
				return map.TryGetValue(unityObject, out mapped) ? mapped : unityObject;
			}
			Type type = value.GetType();
			if (type.IsArray)
			{
				Array array = (Array)((Array)value).Clone();
				for (int i = 0; i < array.Length; i++)
					array.SetValue(CopyValue(array.GetValue(i), map), i);
				return array;
			}
			if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
			{
				IList list = (IList)Activator.CreateInstance(type);
				foreach (object item in (IList)value)
					list.Add(CopyValue(item, map));
				return list;
			}
			if (type.IsClass && type != typeof(string) && type.IsDefined(typeof(SerializableAttribute), false))
			{
				object copy = Activator.CreateInstance(type, true);
				CopyFields(value, copy, type, map);
				return copy;
			}
			return value;
		}

		// ---- Messages by name ----

		/// <summary>
		/// Calls the script's method of that name, private ones and those of base classes included,
		/// as the engine does; an exception is logged and the loop goes on. False when there is none.
		/// </summary>
		internal static bool SendMessage(MonoBehaviour b, string methodName, object value)
		{
			MethodInfo method = FindMessage(b.GetType(), methodName, value != null);
			if (method == null)
				return false;
			Call(b, method, value);
			return true;
		}

		internal static object CallMessage(MonoBehaviour b, string methodName, object value)
		{
			MethodInfo method = FindMessage(b.GetType(), methodName, value != null);
			return method == null ? null : Call(b, method, value);
		}

		static object Call(MonoBehaviour b, MethodInfo method, object value)
		{
			try
			{
				return method.Invoke(b, method.GetParameters().Length == 0 ? null : new object[] { value });
			}
			catch (TargetInvocationException e)
			{
				Debug.LogException(e.InnerException);
				return null;
			}
		}

		static MethodInfo FindMessage(Type type, string methodName, bool withValue)
		{
			string key = type.AssemblyQualifiedName + ":" + methodName;
			MethodInfo[] candidates;
			if (!messageCache.TryGetValue(key, out candidates))
			{
				List<MethodInfo> found = new List<MethodInfo>();
				for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
					foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						if (m.Name == methodName && m.GetParameters().Length <= 1)
							found.Add(m);
				candidates = found.ToArray();
				messageCache[key] = candidates;
			}
			MethodInfo best = null;
			foreach (MethodInfo m in candidates)
			{
				int count = m.GetParameters().Length;
				if (best == null || (count == 1) == withValue && (best.GetParameters().Length == 1) != withValue)
					best = m;
			}
			return best;
		}
	}
}
