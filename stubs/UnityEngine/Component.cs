// Stand-in for the Unity engine's Component, Behaviour and MonoBehaviour: the scripts' base classes,
// with Invoke run by the host's player loop (EngineHost). Not the engine.
using System;

namespace UnityEngine
{
	public class Component : Object
	{
		internal GameObject owner;

		public GameObject gameObject
		{
			get { return owner; }
		}

		public Transform transform
		{
			get { return owner.transform; }
		}

		public override string name
		{
			get { return owner != null ? owner.name : base.name; }
			set
			{
				if (owner != null)
					owner.name = value;
				else
					base.name = value;
			}
		}

		public Component GetComponent(Type type)
		{
			return owner.GetComponent(type);
		}

		public T GetComponent<T>()
		{
			return owner.GetComponent<T>();
		}

		public T[] GetComponents<T>()
		{
			return owner.GetComponents<T>();
		}

		public T GetComponentInChildren<T>()
		{
			return owner.GetComponentInChildren<T>();
		}

		public T[] GetComponentsInChildren<T>()
		{
			return owner.GetComponentsInChildren<T>();
		}

	}

	public class Behaviour : Component
	{
		bool isEnabled = true;

		/// <summary>
		/// Setting it on an active object calls OnEnable or OnDisable.
		/// </summary>
		public bool enabled
		{
			get { return isEnabled; }
			set
			{
				if (isEnabled == value)
					return;
				isEnabled = value;
				EngineHost.EnabledChanged(this);
			}
		}
	}

	public class YieldInstruction
	{
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken;
		internal bool started;
		internal bool running;

		/// <summary>
		/// The scripts start no coroutine, so there is none to stop.
		/// </summary>
		public void StopAllCoroutines()
		{
		}

		public void Invoke(string methodName, float time)
		{
			EngineHost.AddInvoke(this, methodName, time);
		}
	}
}
