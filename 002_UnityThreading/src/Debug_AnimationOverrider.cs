/*
 * Start hands the field name animationPlaying and its value to
 * SetComponentOnAllActiveHeirarchyBelow for this object. PlayAnimation only stores the new name
 * through the write-only AnimationPlaying property.
 */
using UnityEngine;

public class Debug_AnimationOverrider : MonoBehaviour
{
	public string animationPlaying;
	
	public string AnimationPlaying
	{
		set
		{
			animationPlaying = value;
		}
	}

	public void Start()
	{
		GameObjectUtilities.SetComponentOnAllActiveHeirarchyBelow<Debug_AnimationOverrider>( this.gameObject, "animationPlaying", animationPlaying );
	}
	
	public virtual void PlayAnimation( string newAnimation )
	{
		AnimationPlaying = newAnimation;
	}
}
