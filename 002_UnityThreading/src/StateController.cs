using UnityEngine;

/// <summary>
/// Runs one of a list of named states at a time, with listeners and actions for when a state
/// begins and when it completes.
/// </summary>
[AddComponentMenu("Scripts/StateMachine/StateController")]
public class StateController : MonoBehaviour
{
	public enum TransitionTypes
	{
		Current
	}

	public delegate void StateBeginDelegate();
	public delegate void StateCompleteDelegate();

	public StateDetails[] states;

	private int currentStateIndex = -1;

	/// <summary>
	/// The index of the named state, or -1.
	/// </summary>
	public int StateIndex(string stateName)
	{
		for (int i = 0; i < states.Length; i++)
			if (states[i].stateName == stateName)
				return i;
		return -1;
	}

	/// <summary>
	/// The running state; setting it begins that state.
	/// </summary>
	public int CurrentStateIndex
	{
		get { return currentStateIndex; }
		set { BeginState(value); }
	}

	public void SetState(string stateName)
	{
		BeginState(StateIndex(stateName));
	}

	/// <summary>
	/// Begins the state unless it is already running; true when it began.
	/// </summary>
	public bool TryTransition(TransitionTypes transition, int stateIndex)
	{
		if (stateIndex == currentStateIndex && states[stateIndex].active)
			return false;
		BeginState(stateIndex);
		return true;
	}

	public void AddOnBeginHandler(TransitionTypes transition, int stateIndex, StateBeginDelegate handler)
	{
		states[stateIndex].stateBeginListeners += handler;
	}

	public void AddOnCompleteHandler(TransitionTypes transition, int stateIndex, StateCompleteDelegate handler)
	{
		states[stateIndex].stateCompleteListeners += handler;
	}

	private void BeginState(int stateIndex)
	{
		if (currentStateIndex >= 0)
			states[currentStateIndex].active = false;
		currentStateIndex = stateIndex;
		if (stateIndex < 0)
			return;
		StateDetails state = states[stateIndex];
		state.active = true;
		state.time = 0.0f;
		// The entity the controller runs is now in this state.
		StateMachine machine = gameObject.FindOwningComponent<StateMachine>();
		if (machine != null)
			machine.CurrentAIStateMachineStateName = state.stateName;
		if (state.stateBeginListeners != null)
			state.stateBeginListeners();
		RunAction(state.stateStart);
	}

	/// <summary>
	/// Calls the action's method on this object and those above it, such as the entity it runs.
	/// </summary>
	private void RunAction(StateActionDetails action)
	{
		if (action != null && !string.IsNullOrEmpty(action.methodName))
			gameObject.SendMessageUpwards(action.methodName, null, SendMessageOptions.DontRequireReceiver);
	}

	/// <summary>
	/// A state with a time-out completes when it runs out; a looping one then begins again.
	/// </summary>
	private void Update()
	{
		int stateIndex = currentStateIndex;
		if (stateIndex < 0 || !states[stateIndex].active)
			return;
		StateDetails state = states[stateIndex];
		state.time += Time.deltaTime;
		if (state.stateTimeOut <= 0.0f || state.time < state.stateTimeOut)
			return;
		state.active = false;
		if (state.stateCompleteListeners != null)
			state.stateCompleteListeners();
		RunAction(state.stateComplete);
		if (state.loop && currentStateIndex == stateIndex)
			BeginState(stateIndex);
	}
}
