/*
 * Adds a set-only alpha property to a UITweener; the setter and overrides have empty bodies, so an
 * assigned alpha is not kept.
 */
using UnityEngine;

[AddComponentMenu( "NGUI/Tween/Alpha To" )]
public class TweenAlphaTo : UITweener
{
	public float alpha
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
