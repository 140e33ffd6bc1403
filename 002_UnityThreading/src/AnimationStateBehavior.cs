using UnityEngine;

/// <summary>
/// A state behavior for handling animation playback. You probably can't use 
/// this at the moment since there is no editor support for states reporting
/// state variables.
/// 
/// An example of how this would be used would be where you wanted to transition to
/// another state depending on what part of a animation was playing. 
/// 
/// For example, a specific animation hit area may be defined in the last 10% 
/// of a dodge roll. Whilst the hit area is active, the entity could transition
/// to a state where it could be hit, otherwise it would be in a non-hitable 
/// state.
/// </summary>
[AddComponentMenu("Scripts/Animation/AnimationStateBehavior")]
public class AnimationStateBehavior : StateBehavior 
{
	//----------------------------------------------------------------------------
	protected enum AnimationStateVariables
	{
		/// <summary>
		/// Indices start at 0 for this behavior. VariableCount must stay last because it is the
		/// entry count (3 here).
		/// </summary>
		PlaybackTime = 0,
		TimeRemaining,
		Complete,
		VariableCount
	}

	//----------------------------------------------------------------------------
	public Transform bodyPart;
	private int bodyPartIndex;
	

	//----------------------------------------------------------------------------
	void Start()
	{
	}

	//----------------------------------------------------------------------------
	void OnEnable()
	{
	}

	//----------------------------------------------------------------------------
	void OnDisable()
	{
	}

	//----------------------------------------------------------------------------
	void OnStateChanged()
	{
	}

	//----------------------------------------------------------------------------
	void FindBodyPartIndexInActiveState()
	{
	}
	
}
