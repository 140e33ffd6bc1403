// Stand-in for the Unity engine's GameObject: components, active state, layer, tag, Find and
// messages by name. Not the engine.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool keepOnLoad;
		bool selfActive = true;
		Transform objectTransform;

		public GameObject() : this("New Game Object")
		{
		}

		public GameObject(string name) : this(name, new Type[0])
		{
		}

		public GameObject(string name, params Type[] components)
		{
			this.name = name;
			tag = "Untagged";
			objectTransform = new Transform();
			objectTransform.owner = this;
			this.components.Add(objectTransform);
			EngineHost.Register(this);
			foreach (Type type in components)
				AddComponent(type);
		}

		public Transform transform
		{
			get { return objectTransform; }
		}

		public GameObject gameObject
		{
			get { return this; }
		}

		public int layer { get; set; }

		public string tag { get; set; }

		// ---- Active state ----

		public bool activeSelf
		{
			get { return selfActive; }
		}

		public bool activeInHierarchy
		{
			get
			{
				Transform parent = objectTransform.parent;
				return selfActive && !isDestroyed && (parent == null || parent.gameObject.activeInHierarchy);
			}
		}

		public bool active
		{
			get { return activeInHierarchy; }
			set { SetActive(value); }
		}

		public void SetActive(bool value)
		{
			if (selfActive == value)
				return;
			bool wasActive = activeInHierarchy;
			selfActive = value;
			EngineHost.ActiveChanged(this, wasActive);
		}

		/// <summary>
		/// Sets this object and every object below it.
		/// </summary>
		public void SetActiveRecursively(bool state)
		{
			foreach (Transform child in objectTransform.ChildList())
				child.gameObject.SetActiveRecursively(state);
			SetActive(state);
		}

		// ---- Components ----

		public Component AddComponent(Type componentType)
		{
			return EngineHost.AddComponent(this, componentType);
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		public Component GetComponent(Type type)
		{
			foreach (Component c in components)
				if (type.IsInstanceOfType(c) && !c.isDestroyed)
					return c;
			return null;
		}

		public T GetComponent<T>()
		{
			return (T)(object)GetComponent(typeof(T));
		}

		/// <summary>
		/// Finds a component by its class name.
		/// </summary>
		public Component GetComponent(string type)
		{
			foreach (Component c in components)
				if (!c.isDestroyed && (c.GetType().Name == type || c.GetType().FullName == type))
					return c;
			return null;
		}

		public T[] GetComponents<T>()
		{
			return Collect<T>(this, false);
		}

		public T GetComponentInChildren<T>()
		{
			T[] all = GetComponentsInChildren<T>();
			return all.Length > 0 ? all[0] : default(T);
		}

		/// <summary>
		/// The components on this object and the active objects below it.
		/// </summary>
		public T[] GetComponentsInChildren<T>()
		{
			return Collect<T>(this, true);
		}

		static T[] Collect<T>(GameObject go, bool children)
		{
			List<T> found = new List<T>();
			foreach (Component c in go.components)
				if (c is T && !c.isDestroyed)
					found.Add((T)(object)c);
			if (children)
				foreach (Transform child in go.transform.ChildList())
					if (child.gameObject.activeInHierarchy)
						found.AddRange(Collect<T>(child.gameObject, true));
			return found.ToArray();
		}

		/// <summary>
		/// Calls the method of that name on every script of this object, private ones included, as
		/// the engine and native plug-ins do.
		/// </summary>
		public void SendMessage(string methodName, object value)
		{
			bool received = false;
			foreach (Component c in components.ToArray())
			{
				MonoBehaviour b = c as MonoBehaviour;
				if (b != null && !b.isDestroyed)
					received |= EngineHost.SendMessage(b, methodName, value);
			}
			if (!received)
				Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}

		/// <summary>
		/// Calls the method of that name on every script of this object and of each object above it.
		/// </summary>
		public void SendMessageUpwards(string methodName, object value, SendMessageOptions options)
		{
			bool received = false;
			for (Transform t = objectTransform; t != null; t = t.parent)
				foreach (Component c in t.gameObject.components.ToArray())
				{
					MonoBehaviour b = c as MonoBehaviour;
					if (b != null && !b.isDestroyed)
						received |= EngineHost.SendMessage(b, methodName, value);
				}
			if (!received && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}

		/// <summary>
		/// Finds an active object by name.
		/// </summary>
		public static GameObject Find(string name)
		{
			foreach (GameObject go in EngineHost.Objects())
				if (go.name == name && go.activeInHierarchy)
					return go;
			return null;
		}
	}

	public enum SendMessageOptions
	{
		RequireReceiver,
		DontRequireReceiver
	}
}
