/*
 * Adds a set-only color property to a UITweener; the setter and overrides have empty bodies, so an
 * assigned color is not kept.
 */
using UnityEngine;

[AddComponentMenu( "NGUI/Tween/Color To" )]
public class TweenColorTo : UITweener
{
	public Color color
	{
		set
		{
		}
	}

	void Awake()
	{
	}

	void OnDestroy()
	{
	}

	protected override void OnUpdate( float factor, bool isFinished )
	{
	}

	protected override void OnPlay( bool forward )
	{
	}
}
