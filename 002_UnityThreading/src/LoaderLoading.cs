using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// Loading assets out of bundles.
/// </summary>
public partial class Loader
{
	/// <summary>
	/// How a loaded object is placed: under parentTransform.
	/// </summary>
	public class LoadingType
	{
		public Transform parentTransform;
	}

	/// <summary>
	/// One load request: the asset in its bundle, the key the caller knows it by, and how it is
	/// placed.
	/// </summary>
	public class LoadAssetInfo
	{
		public object key;
		public string bundleToLoad;
		public string assetToLoad;
		public LoadingType loadType = new LoadingType();
	}

	/// <summary>
	/// Queues the load of the asset; the delegate gets the instance and this info.
	/// </summary>
	public void StartLoad(LoadAssetInfo info, DownloadObjectCompleteDelegate downloadCompleteDel)
	{
	}

	/// <summary>
	/// Forgets every cached object of the scene's loader.
	/// </summary>
	public static void ClearCache()
	{
		if (Instance != null)
			Instance.ClearObjectCache();
	}

	private partial class BundleObjectLoadDetails
	{
		public override IEnumerator Load(AssetBundle bundle, Loader loader)
		{
			yield break;
		}

		public override bool IsLoadValid()
		{
			return objectDelegate != null;
		}
	}

	private partial class BundleTextLoadDetails
	{
		public override IEnumerator Load(AssetBundle bundle, Loader loader)
		{
			yield break;
		}

		public override bool IsLoadValid()
		{
			return textDelegate != null;
		}
	}

	private partial class BundlePrefabLoadDetails
	{
		public override IEnumerator Load(AssetBundle bundle, Loader loader)
		{
			yield break;
		}

		public override bool IsLoadValid()
		{
			return prefabDelegate != null;
		}
	}
}
