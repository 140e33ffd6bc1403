using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Pools released objects in stacks keyed by GameObject name, so objects with the same name share
/// one stack.
/// </summary>
public class GameObjectPool
{
	//! This defines the maximum number of objects that will be released (before being put 
	//! in the pool) of any given type.  At some point, because these objects are un-initialized
	//! they should probably be destroyed.
	public int maxReleasedCount = 200;
	
	Dictionary<string, Stack<TypedWeakReference<GameObject>>> releasedObjects;
	
	public GameObjectPool() 
	{
		releasedObjects = new Dictionary<string, Stack<TypedWeakReference<GameObject>>>();
	}

	public void Release(GameObject obj)
	{
		TypedWeakReference<GameObject> weakReference = new TypedWeakReference<GameObject>(obj);
		
		Stack<TypedWeakReference<GameObject>> list;
		// A null obj throws here, because its name is read through the new reference.
		if(! releasedObjects.TryGetValue(weakReference.ptr.name, out list))
		{
			list = new Stack<TypedWeakReference<GameObject>>();
			releasedObjects[weakReference.ptr.name] = list;
		}
		
		// The test is >, so a stack grows to maxReleasedCount + 1 entries (201 with the default)
		// before further releases are destroyed.
		if( list.Count > maxReleasedCount )
		{
			UnityEngine.MonoBehaviour.Destroy( obj );
		}
		else
		{
			list.Push(weakReference);
		}
	}
}
