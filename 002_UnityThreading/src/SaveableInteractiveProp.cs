/*
 * Saves an InteractiveProp's health with mission progress. Awake caches the required prop, saving
 * writes its health as a float, and loading passes that float to the Health setter, so the value
 * comes back unchanged.
 */
using UnityEngine;

/// <summary>
/// Saveable Interactive prop.
/// </summary>
[RequireComponent(typeof(InteractiveProp))]
public class SaveableInteractiveProp : SaveableEntityBehavior
{
	/// <summary>
	/// Prop targetted
	/// </summary>
	private InteractiveProp target;

	/// <summary>
	/// Id
	/// </summary>
	private int id;

	protected void Awake()
	{
		target = GetComponent<InteractiveProp>();
	}
	
	public override int Id()
	{
		return id;
	}

	public override void LoadMissionProgress(CNGSAttribute attr, ref CNGSAttribute.ErrorCode error)
	{			
		target.Health = attr.GetFloat();
	}
	
	public override void SaveMissionProgress(CNGSAttribute attr, ref CNGSAttribute.ErrorCode error)
	{	
		attr.SetFloat(target.health);
	}
}
