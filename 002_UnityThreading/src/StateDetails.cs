/*
 * Serializable description of one animation state: its name, the BodyPartDetails for each body
 * part, looping, a time-out, and the action details for start, completion and custom points. The
 * NonSerialized fields hold play-time values and the StateController delegates for begin and
 * complete listeners.
 */
using UnityEngine;

[System.Serializable]
public class StateDetails
{
	public string stateName;
	public BodyPartDetails[] bodyPart;
	public bool loop;
	public bool requiresAllBodyParts;
	public float stateTimeOut;
	
	public StateActionDetails stateStart;
	public StateActionDetails stateComplete;
	public StateCustomActionDetails[] stateCustom;
	
	[System.NonSerialized]
	public bool active;
	
	[System.NonSerialized]
	public float speed;
	
	[System.NonSerialized]
	public float duration;
	
	[System.NonSerialized]
	public float timeOutTimer;
	
	[System.NonSerialized]
	public StateController.StateBeginDelegate stateBeginListeners;
	
	[System.NonSerialized]
	public StateController.StateCompleteDelegate stateCompleteListeners;

	[System.NonSerialized]
	public float time;

	public StateDetails()
	{
	}
}
