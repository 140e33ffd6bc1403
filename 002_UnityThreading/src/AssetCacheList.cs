using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Defines List of Non-instantiated objects. They are accessed simply by 
/// calling Resource.Load and they are cached by underlying API.
/// </summary>
[AddComponentMenu("Game/Asset Cache List")]
public class AssetCacheList : MonoBehaviour
{
	//! A flat list (untyped) that holds all of the registered assets (to cache with dynamic load).
	public List<UnityEngine.Object> assetsToCache;
	
	/// <summary>
	/// Registers each entry by its runtime type, so a Texture2D is filed under Texture2D, not
	/// Object.
	/// </summary>
	private void Awake()
	{
		foreach( UnityEngine.Object obj in assetsToCache )
		{
			// Empty slots and destroyed objects both compare equal to null and are skipped.
			if( obj == null )
				continue;
			
			AssetCache.Cache( obj, obj.GetType() );
		}
	}
}
