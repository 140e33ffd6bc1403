/*
 * A singleton pool of HoverInfo labels built from labelPrefab and capped at MaxInstances. It
 * places labels at a world position or attaches them to a transform.
 */
using UnityEngine;

/// <summary>
/// Pool of floating HUD labels.
/// </summary>
public class HoverInfoManager : SingletonMonoBehavior<HoverInfoManager>
{
	private static readonly int MaxInstances;
	
	public HoverInfo labelPrefab;
	
	private HoverInfo[] instances;
	
	private void Awake()
	{
	}
	
	private void OnDestroy()
	{
	}
	
	public void SpawnLabelAt(Vector3 position, string text, bool animated)
	{
	}
	
	public void SpawnLabelAttached(Transform transform, string text, bool animated)
	{
	}
}
