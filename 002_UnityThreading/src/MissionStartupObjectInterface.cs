/*
 * Abstract component that subclasses complete by implementing OnMissionStart.
 */
using UnityEngine;

[AddComponentMenu("")]
public abstract class MissionStartupObjectInterface : MonoBehaviour
{
	public abstract void OnMissionStart();
}
