using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Base of the game's entities: a table of state variables indexed by int, a clock for the
/// running state, and events raised with the owner GameObject.
/// </summary>
[AddComponentMenu("Scripts/StateMachine/StateMachine")]
public class StateMachine : MonoBehaviour
{
	/// <summary>
	/// The machine's own state variables. Subclass enums continue after DropPosition.
	/// </summary>
	public enum StateMachineStateVaribles
	{
		MaxLifeTime = 0, // float
		DropZone, // Vector3
		Direction, // Vector3
		Velocity, // Vector3
		DropPosition // Vector3
	}

	public enum Event
	{
		EntityDestroyed
	}

	public delegate void EventHandler(GameObject entityOwner);

	/// <summary>
	/// The name the machine shows in labels and widgets.
	/// </summary>
	public string widgetName;

	private Dictionary<int, object> stateVariables = new Dictionary<int, object>();
	private Dictionary<Event, EventHandler> eventHandlers = new Dictionary<Event, EventHandler>();

	/// <summary>
	/// The clock starts when the machine is made and again each time it is activated.
	/// </summary>
	private float stateStartTime = Time.time;

	/// <summary>
	/// The name of the state the machine is in; empty until it enters one.
	/// </summary>
	public string CurrentAIStateMachineStateName = "";

	/// <summary>
	/// A state of the machine, by id.
	/// </summary>
	public class State
	{
		public int id;
		public string name;
	}

	private State currentState = new State();

	public State GetState()
	{
		return currentState;
	}

	/// <summary>
	/// True when the machine is in the named state.
	/// </summary>
	public bool CheckState(string stateName)
	{
		return CurrentAIStateMachineStateName == stateName;
	}

	/// <summary>
	/// Sends a named event to the machine.
	/// </summary>
	public void SendEvent(string eventName)
	{
	}

	/// <summary>
	/// The variable in slot index, or the default of type when the slot was never set.
	/// </summary>
	public object GetStateVariable(int index, Type type)
	{
		object value;
		if (stateVariables.TryGetValue(index, out value))
			return value;
		return type.IsValueType ? Activator.CreateInstance(type) : null;
	}

	public void SetStateVariable(int index, object value)
	{
		stateVariables[index] = value;
	}

	/// <summary>
	/// Seconds since the machine started or was last activated.
	/// </summary>
	public float GetStateMachineTime()
	{
		return Time.time - stateStartTime;
	}

	protected void SetStateMachineTime(float time)
	{
		stateStartTime = Time.time - time;
	}

	/// <summary>
	/// Activates or deactivates the machine's object; activation restarts the clock.
	/// </summary>
	public void SetActive(bool active)
	{
		if (active)
			SetStateMachineTime(0.0f);
		gameObject.SetActive(active);
	}

	public void RegisterEvent(Event stateEvent, EventHandler handler)
	{
		EventHandler handlers;
		eventHandlers.TryGetValue(stateEvent, out handlers);
		eventHandlers[stateEvent] = handlers + handler;
	}

	public void UnregisterEvent(Event stateEvent, EventHandler handler)
	{
		EventHandler handlers;
		if (eventHandlers.TryGetValue(stateEvent, out handlers))
			eventHandlers[stateEvent] = handlers - handler;
	}

	/// <summary>
	/// Calls the event's handlers with this machine's GameObject.
	/// </summary>
	protected void RaiseEvent(Event stateEvent)
	{
		EventHandler handlers;
		if (eventHandlers.TryGetValue(stateEvent, out handlers) && handlers != null)
			handlers(gameObject);
	}
}
