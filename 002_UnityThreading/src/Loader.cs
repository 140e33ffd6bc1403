/*
 * Singleton component, running in edit mode too, that loads assets from Unity asset bundles and
 * reports results through delegates. Each request is a BundleLoadDetails subclass for objects,
 * text or prefabs, queued in assetsPendingLoad. LateUpdate runs the queue in order, one load at a
 * time: it opens the load's bundle file and steps the load's enumerator once per frame. Loaded
 * objects can also be kept in two parallel name and object lists.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[AddComponentMenu("")]
[ExecuteInEditMode]
public partial class Loader : SingletonMonoBehavior<Loader>
{
	/// <summary>
	/// Names an asset and its bundle type. A new instance holds "empty" with None.
	/// </summary>
	[Serializable]
	public class BundleDetails
	{
		public string assetName;
		public BundleType bundleType;

		/// <summary>
		/// The bundle file that holds the asset, and the asset's prefab name in it.
		/// </summary>
		public string unityBundleName;
		public string prefabAssetName;

		public BundleDetails()
		{
			assetName = "empty";
			bundleType = BundleType.None;
		}

		public void Reset()
		{
		}

		/// <summary>
		/// Copies only the asset name and type, leaving unityBundleName and prefabAssetName
		/// unchanged.
		/// </summary>
		public void Assign(BundleDetails details)
		{
			assetName = details.assetName;
			bundleType = details.bundleType;
		}
	}

	/// <summary>
	/// A queued request. LateUpdate checks IsLoadValid before opening any file, then steps the
	/// enumerator returned by Load until it ends. InvalidateLoad is the hook for making a queued
	/// load fail that check.
	/// </summary>
	private abstract class BundleLoadDetails : BundleDetails
	{
		public object assetInfo;

		protected AssetBundleRequest bundleRequest;

		public abstract IEnumerator Load(AssetBundle bundle, Loader loader);

		public abstract bool IsLoadValid();

		public abstract void InvalidateLoad();
	}

	private partial class BundleObjectLoadDetails : BundleLoadDetails
	{
		public DownloadObjectCompleteDelegate objectDelegate;

		public bool cacheObject;

		public override void InvalidateLoad()
		{
		}
	}

	private partial class BundleTextLoadDetails : BundleLoadDetails
	{
		public DownloadTextCompleteDelegate textDelegate;

		public override void InvalidateLoad()
		{
		}
	}

	private partial class BundlePrefabLoadDetails : BundleLoadDetails
	{
		public DownloadPrefabsCompleteDelegate prefabDelegate;

		public Type prefabObjType;

		public override void InvalidateLoad()
		{
		}
	}

	public enum BundleType
	{
		None = 0,
		Data = 1,
		Override = 2,
		Bro = 3,
		Enemy = 4,
		Gun = 5,
		Armor = 6,
		Pickup = 7,
		Item = 8,
		Attachment = 9,
		Special = 10,
		/// <summary>
		/// Equals the number of values listed before it.
		/// </summary>
		Num_Types = 11,
	}

	public delegate void DownloadObjectCompleteDelegate(GameObject instance, object assetInfo);

	public delegate void DownloadPrefabsCompleteDelegate(UnityEngine.Object[] prefabs, object assetInfo);

	public delegate void DownloadTextCompleteDelegate(string text, object assetInfo);

	public string[] OverrideFiles;

	public static readonly string BundleUpdateTimePrefsKey;

	/// <summary>
	/// First in, first out: LateUpdate always takes index 0 next.
	/// </summary>
	private List<BundleLoadDetails> assetsPendingLoad = new List<BundleLoadDetails>();

	/// <summary>
	/// Paired with cachedAssetObject by index. AddObjectToCache and ClearObjectCache change both
	/// lists together so that the pairs stay aligned.
	/// </summary>
	private List<string> cachedAssetName = new List<string>();

	private List<GameObject> cachedAssetObject = new List<GameObject>();

	private AssetOverrides overrides;

	private bool overrideLoad;

	private bool retrievingAssetBundle;

	/// <summary>
	/// While this is true no new load is taken off the queue. It becomes false on the frame
	/// MoveNext returns false.
	/// </summary>
	private bool loadingQueuedBundleAssets;

	/// <summary>
	/// The queued load that is running, stepped once a frame.
	/// </summary>
	private IEnumerator queuedLoad;

	private bool pauseAutomaticBundleLoading;

	private BundleVersioning bundleVersioning;

	private bool bundleRefreshRequested;

	private bool bundleUpdatesAvailable;

	private WWW bundleDownload;

	private TextAsset bundleData;

	private AssetBundle bundle;

	private bool bundleIntegrityFailure;

	public static byte instantiateOnAccess;

	private static readonly string BundleIntegrityFileName;

	public bool PauseAutomaticBundleLoading
	{
		set
		{
		}
	}

	public bool BundleRefreshRequested
	{
		set
		{
		}
	}

	private void Start()
	{
	}

	/// <summary>
	/// Runs the queued loads one at a time in the order they were queued: each opens its bundle and
	/// takes a step a frame until it is done. A load that is no longer valid is dropped.
	/// </summary>
	private void LateUpdate()
	{
		// Trace with loads A and B queued. On frame 1, A is removed, its bundle is opened and its
		// enumerator is created, and the first MoveNext runs in the same frame. Once MoveNext
		// returns false, the next frame takes B. An invalid load is dropped without opening a
		// file, and the following load waits for the next frame.
		if (!loadingQueuedBundleAssets && assetsPendingLoad.Count > 0)
		{
			BundleLoadDetails details = assetsPendingLoad[0];
			assetsPendingLoad.RemoveAt(0);
			if (details.IsLoadValid())
			{
				// The bundle field is overwritten for every load.
				bundle = AssetBundle.LoadFromFile(details.unityBundleName);
				queuedLoad = details.Load(bundle, this);
				loadingQueuedBundleAssets = true;
			}
		}

		if (loadingQueuedBundleAssets)
			loadingQueuedBundleAssets = queuedLoad.MoveNext();
	}

	private void OnDestroy()
	{
	}

	public void DestroyObject(UnityEngine.Object instance)
	{
	}

	public void UnloadObject(UnityEngine.Object assetToUnload)
	{
	}

	public void LoadPrefab(string assetName, BundleType bundleType, Type prefabType, DownloadPrefabsCompleteDelegate downloadCompleteDel, object assetInfo)
	{
	}

	public void LoadAllPrefabs(BundleType bundleType, Type prefabType, DownloadPrefabsCompleteDelegate downloadCompleteDel, object assetInfo)
	{
	}

	public void Cancel(DownloadObjectCompleteDelegate downloadCompleteDel)
	{
	}

	public void Cancel(DownloadTextCompleteDelegate downloadCompleteDel)
	{
	}

	public void Cancel(DownloadPrefabsCompleteDelegate downloadCompleteDel)
	{
	}

	private void CloseOpenBundle(bool unloadAllData)
	{
	}

	private void CloseOpenExternalBundle()
	{
	}

	/// <summary>
	/// Both lists grow together, so the same index reaches a name and its object.
	/// </summary>
	private void AddObjectToCache(string assetName, GameObject asset)
	{
		cachedAssetName.Add(assetName);
		cachedAssetObject.Add(asset);
	}

	public void RemoveObjectFromCache(string assetName)
	{
	}

	public void ClearObjectCache()
	{
		cachedAssetName.Clear();
		cachedAssetObject.Clear();
	}

	private void LoadOverrides()
	{
	}
}
