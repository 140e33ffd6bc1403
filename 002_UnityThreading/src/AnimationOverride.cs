using UnityEngine;

[AddComponentMenu("Scripts/Animation/AnimationOverride")]
/// <summary>
/// A component associated with a skeleton that allows the encapsulated
/// animations to override an existing animation state, for the fixed duration
/// specified.
/// </summary>
public class AnimationOverride : MonoBehaviour 
{
	/// <summary>
	/// Serializable so that each entry of overrideInfo can be edited in the inspector.
	/// </summary>
	[System.Serializable]
	public class AnimationOverrideInfo
	{
		public string originalAnim;
		public string anim;
		public float speed;
		public bool synchronize;
	}
	
	public string bodyPart;
	public AnimationOverrideInfo[] overrideInfo;

	/// <summary>
	/// Applies all the animation overrides to the states they relate to, over 
	/// a fixed duration.
	/// </summary>
	/// <param name="controller">Controller.</param>
	public void Apply(StateController controller, float duration) 
	{		
	}

	/// <summary>
	/// Applies all the animation overrides to the states they relate to, from
	/// a state machine
	/// </summary>
	/// <param name="stateMachine">State machine.</param>
	public void Apply(StateMachine stateMachine, float duration) 
	{
	}

}
