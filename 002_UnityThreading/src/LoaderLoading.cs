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
	/// Queues the load of the asset; the delegate gets the instance and this info. The asset is
	/// kept in the cache, so later loads of it need no bundle.
	/// </summary>
	public void StartLoad(LoadAssetInfo info, DownloadObjectCompleteDelegate downloadCompleteDel)
	{
		BundleObjectLoadDetails details = new BundleObjectLoadDetails();
		details.assetName = info.bundleToLoad + "/" + info.assetToLoad;
		details.unityBundleName = info.bundleToLoad;
		details.prefabAssetName = info.assetToLoad;
		details.assetInfo = info;
		details.objectDelegate = downloadCompleteDel;
		details.cacheObject = true;
		assetsPendingLoad.Add(details);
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
		/// <summary>
		/// Takes the asset from the cache, or loads it from the bundle over the frames that takes,
		/// then instantiates it under the info's parentTransform and hands it to the delegate.
		/// </summary>
		public override IEnumerator Load(AssetBundle bundle, Loader loader)
		{
			GameObject asset;
			int cached = loader.cachedAssetName.IndexOf(assetName);
			if (cached >= 0)
			{
				asset = loader.cachedAssetObject[cached];
			}
			else
			{
				bundleRequest = bundle.LoadAssetAsync(prefabAssetName, typeof(GameObject));
				while (!bundleRequest.isDone)
					yield return null;
				asset = (GameObject)bundleRequest.asset;
				if (cacheObject)
					loader.AddObjectToCache(assetName, asset);
			}

			GameObject instance = (GameObject)UnityEngine.Object.Instantiate(asset);
			instance.transform.SetParent(((LoadAssetInfo)assetInfo).loadType.parentTransform, false);
			objectDelegate(instance, assetInfo);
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
