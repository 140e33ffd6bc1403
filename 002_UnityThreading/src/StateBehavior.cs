using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A behaviour on a child of a state machine, with its own table of bool state variables.
/// </summary>
public class StateBehavior : MonoBehaviour
{
	/// <summary>
	/// Subclass variable enums start here.
	/// </summary>
	public const int VariableIndex = 0;

	private Dictionary<int, bool> boolVariables = new Dictionary<int, bool>();

	/// <summary>
	/// The object this behaviour belongs to: the parent of its own object.
	/// </summary>
	public GameObject parent
	{
		get { return transform.parent.gameObject; }
	}

	/// <summary>
	/// The state machine on this object or the nearest one above it.
	/// </summary>
	public StateMachine stateMachine
	{
		get { return gameObject.FindOwningComponent<StateMachine>(); }
	}

	/// <summary>
	/// The state controller on this object or the nearest one above it.
	/// </summary>
	protected StateController stateController
	{
		get { return gameObject.FindOwningComponent<StateController>(); }
	}

	public bool GetBool(int index)
	{
		bool value;
		return boolVariables.TryGetValue(index, out value) && value;
	}

	public void SetBool(int index, bool value)
	{
		boolVariables[index] = value;
	}
}
