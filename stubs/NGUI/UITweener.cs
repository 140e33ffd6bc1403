// Stand-in for the NGUI library's tween base class. Not NGUI.
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
	protected abstract void OnUpdate(float factor, bool isFinished);

	protected virtual void OnPlay(bool forward)
	{
	}
}
