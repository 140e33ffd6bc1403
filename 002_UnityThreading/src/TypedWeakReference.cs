using System;

/// <summary>
/// This class wraps a C# weak reference in order to 1) make it easier to create and 2) enable to eventual
/// porting of the code from .Net to the Unity indie engine.
/// </summary>
/// <exception cref="InvalidCastException">Thrown when the typed-used pointer can not cast the internal C# weak reference.</exception>
public class TypedWeakReference<T>
{
	private WeakReference weakRef;

	//! Conversion constructor from a regular non-empty pointer
    public TypedWeakReference(T ptr) : this()
    {
        this.ptr = ptr;
    }
	
	//! Leave a blank reference type so that T can be nil.
	public TypedWeakReference()
	{
		weakRef = new WeakReference( null );
	}
	
	//! This property is an accessor for the contained weaked reference. Note: that it will 
	//! return * nil * if the reference has been lost.
	public T ptr
	{
		set
		{
			// Every set creates a new WeakReference instead of retargeting the old one.
			weakRef = new WeakReference( value );
		}
		get
		{
			// Once the target is collected this returns null for a reference type. For a value
			// type T, the cast of null throws.
			return (T)weakRef.Target;
		}
	}
}
