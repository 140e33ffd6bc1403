/*
 * UITweener subclass on the Play Sound menu entry; both its overrides contain no statements.
 */
using System.Xml.Serialization;
using System.Xml.XPath;
using UnityEngine;

[AddComponentMenu("NGUI/Tween/Play Sound")]
public class TweenPlaySound : UITweener
{
	protected override void OnUpdate( float factor, bool isFinished )
	{
	}

	protected override void OnPlay( bool forward )
	{
	}
}
