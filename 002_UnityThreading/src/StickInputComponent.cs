using UnityEngine;

/// <summary>
/// A base class for individual InputComponents.
/// </summary>
[AddComponentMenu("Scripts/Input/StickInputComponent")]
public class StickInputComponent:MonoBehaviour
{
	public StickInput.InputEvent eventType;
	/// <summary>
	/// Events can be raised only inside their declaring class, so subclasses report press changes
	/// through OnStateChange instead of invoking this directly.
	/// </summary>
	public event StickInput.OnStateChange StateChangeEvent;
	
	public StickInput Owner { set {} }
	
	protected StickInput owner;
	protected bool      touchActive;

	/// <summary>
	/// Whether the control is held, its output and the gamepad it reads.
	/// </summary>
	[HideInInspector]
	public bool isPressed;
	[HideInInspector]
	public Vector2 finalVector;
	public int controllerIndex;

	public void AddStateChangeListener( StickInput.OnStateChange listener )
	{
		StateChangeEvent += listener;
	}

	public void RemoveStateChangeListener( StickInput.OnStateChange listener )
	{
		StateChangeEvent -= listener;
	}

	//------------------------------------------------------------------------------
	public virtual void Init()
	{
	}
	//------------------------------------------------------------------------------	
	public virtual void Reset()
	{
	}
	//------------------------------------------------------------------------------
	/// <summary>
	/// Tells the listeners of a press or release, with the pad this control belongs to. A call
	/// that changes nothing (a release of a released control) tells no one.
	/// </summary>
	protected void OnStateChange( bool isPressed )
	{
		if (this.isPressed == isPressed || StateChangeEvent == null)
			return;
		if (owner == null)
			owner = gameObject.FindOwningComponent<StickInput>();
		StateChangeEvent(eventType, isPressed, owner);
	}
}
