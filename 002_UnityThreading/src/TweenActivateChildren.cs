/*
 * Registers a UITweener under the NGUI Activate Object menu entry; its Awake, OnUpdate and OnPlay
 * overrides run no code of their own.
 */
using UnityEngine;

[AddComponentMenu("NGUI/Tween/Activate Object")]
public class TweenActivateChildren : UITweener
{
	void Awake()
	{
	}

	protected override void OnUpdate( float factor, bool isFinished )
	{
	}

	protected override void OnPlay( bool forward )
	{
	}
}
