using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Stores non-instance references to Unity objects.
/// </summary>
public static class AssetCache
{
	/// <summary>
	/// Lists of weak references, keyed by type. The dictionary is created on the first Cache call.
	/// </summary>
	private static Dictionary<Type, List<TypedWeakReference<UnityEngine.Object>>> assets = null;
	
	public static void Cache<T>(T uncachedAsset) where T : UnityEngine.Object
	{
		//! Verify that the asset is not testing true for a null.
		if( (UnityEngine.Object)uncachedAsset == null )
		{
			Debug.LogError( "ERROR: Attempting to cache asset by reference (with null test).." );
			return;
		}
		
		// Keyed by the static type T, which can differ from the runtime type that AssetCacheList
		// passes.
		Cache(uncachedAsset, typeof(T));
	}
	
	public static void Cache(UnityEngine.Object asset, Type assetType)
	{
		//! do lazy generation.
		if (assets == null) 
			assets = new Dictionary<Type, List<TypedWeakReference<UnityEngine.Object>>>();
		
		//! check if the item has already been cached.
		List<TypedWeakReference<UnityEngine.Object>> listOfType = null;
		if( assets.TryGetValue( assetType, out listOfType ) )
		{
			foreach( var ptr in listOfType )
			{
				// Duplicates are only found within one type key, so the same asset cached under
				// two types is stored twice.
				if( ptr.ptr == asset )
				{
					//! Found an entry in the cache for this object - do not try to reload and do not cache it again.
					return;
				}
			}
		}
		
		if( listOfType == null )
		{
			assets[ assetType ] = new List<TypedWeakReference<UnityEngine.Object>>();
			listOfType = assets[ assetType ];
		}
		
		listOfType.Add( new TypedWeakReference<UnityEngine.Object>( asset ) );
	}
}
