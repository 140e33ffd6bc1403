/*
 * Adds a set-only position property to a UITweener; the setter and overrides have empty bodies, so
 * an assigned position is not kept.
 */
using UnityEngine;

[AddComponentMenu( "NGUI/Tween/PositionTo" )]
public class TweenPositionTo : UITweener
{
	public Vector3 position
	{
		set
		{
		}
	}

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
