/*
 * Weak-reference helpers. The generic classes keep one weakly held instance per closed type T.
 * Weakable exposes a settable WeakReference to itself, and WeakPtr points at that WeakReference
 * object rather than at the target.
 */
using System;
using UnityEngine;

public class WeakGlobalInstance<T>
{
	/// <summary>
	/// Static fields are separate for each closed generic type, so every T, and each of the two
	/// classes, has its own slot.
	/// </summary>
	private static TypedWeakReference<T> mUniqueInstance = null;
	
	protected void SetUniqueInstance( T ptr )
	{
		mUniqueInstance = new TypedWeakReference<T>( ptr );
	}
}

public class WeakGlobalMonoBehavior<T> : MonoBehaviour
{
	private static TypedWeakReference<T> mUniqueInstance = null;
	
	protected void SetUniqueInstance( T ptr )
	{
		mUniqueInstance = new TypedWeakReference<T>( ptr );
	}
}

public class Weakable : IWeakable
{
	private WeakReference weakSelf;
	
    public WeakReference weakSelfReference
    {
        get
        {
            return weakSelf;
        }
        set
        {
            weakSelf = value;
        }
    }
	
	//! Call this prior to cleanup.
	public void BreakWeakLinks()
	{
		// Clearing this Target makes every WeakPtr that stored this same WeakReference resolve to
		// null.
		weakSelf.Target = null;
	}
}

//! WeakPointers do not prevent a GC
public class WeakPtr<T> where T : IWeakable
{
	private WeakReference targetRef;

    public T ptr
    {
        set
        {
			// Stores the target's own WeakReference object, not the target, so reaching the target
			// takes two Target hops.
			targetRef.Target = value.weakSelfReference;
        }
    }

    public WeakPtr()
    {
        // trackResurrection false gives a short weak reference, which is cleared as soon as the
        // object is collectable.
        targetRef = new WeakReference(null, false);
    }

    public WeakPtr(T ptr) : this()
    {
        this.ptr = ptr;
    }
}
