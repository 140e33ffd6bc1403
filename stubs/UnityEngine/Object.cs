// Stand-in for the Unity engine's UnityEngine.Object: names, the engine's null test for destroyed
// objects, Instantiate, Destroy and the scene queries. Not the engine; no native side.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum HideFlags
	{
		None = 0,
		HideAndDontSave = 61
	}

	public class Object
	{
		string objectName;
		internal bool isDestroyed;

		public virtual string name
		{
			get { return objectName; }
			set { objectName = value; }
		}

		public HideFlags hideFlags { get; set; }

		static int lastInstanceID;
		readonly int instanceID = ++lastInstanceID;

		/// <summary>
		/// A number that no other object made in this run has.
		/// </summary>
		public int GetInstanceID()
		{
			return instanceID;
		}

		public override string ToString()
		{
			return name + " (" + GetType().FullName + ")";
		}

		public override bool Equals(object other)
		{
			Object o = other as Object;
			if (other != null && ReferenceEquals(o, null))
				return false;
			return this == o;
		}

		public override int GetHashCode()
		{
			return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this);
		}

		static bool IsNull(Object o)
		{
			return ReferenceEquals(o, null) || o.isDestroyed;
		}

		public static bool operator ==(Object a, Object b)
		{
			bool aNull = IsNull(a), bNull = IsNull(b);
			if (aNull || bNull)
				return aNull && bNull;
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b)
		{
			return !(a == b);
		}

		public static implicit operator bool(Object o)
		{
			return !IsNull(o);
		}

		// ---- Destroy ----

		/// <summary>
		/// Destroys the object at the end of the frame.
		/// </summary>
		public static void Destroy(Object obj)
		{
			if (!IsNull(obj))
				EngineHost.QueueDestroy(obj);
		}

		public static void DestroyImmediate(Object obj)
		{
			DestroyImmediate(obj, false);
		}

		public static void DestroyImmediate(Object obj, bool allowDestroyingAssets)
		{
			if (IsNull(obj))
				return;
			EngineHost.DestroyNow(obj);
		}

		/// <summary>
		/// Keeps the object's root through EngineHost.LoadLevel.
		/// </summary>
		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target is Component ? ((Component)target).gameObject : target as GameObject;
			if (go != null)
				go.transform.root.gameObject.keepOnLoad = true;
		}

		// ---- Instantiate ----

		/// <summary>
		/// A copy: a GameObject with its children and components, or the copy of a component's
		/// object; it wakes at once.
		/// </summary>
		public static Object Instantiate(Object original)
		{
			return EngineHost.Clone(original);
		}

		// ---- Queries ----

		public static Object FindObjectOfType(Type type)
		{
			Object[] found = FindObjectsOfType(type);
			return found.Length > 0 ? found[0] : null;
		}

		public static T FindObjectOfType<T>() where T : Object
		{
			return (T)FindObjectOfType(typeof(T));
		}

		/// <summary>
		/// Active objects of the type; the array's runtime element type is the asked type.
		/// </summary>
		public static Object[] FindObjectsOfType(Type type)
		{
			List<Object> found = EngineHost.FindAll(type);
			Array result = Array.CreateInstance(type, found.Count);
			for (int i = 0; i < found.Count; i++)
				result.SetValue(found[i], i);
			return (Object[])result;
		}
	}
}
