/*
 * Declares the AssetBundleConfig type, which has no fields or methods of its own.
 */
using UnityEngine;

public class AssetBundleConfig
{	
}
