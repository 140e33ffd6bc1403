/*
 * Holds serializable bundle configuration: an asset path, the bundle objects that reference it,
 * and per-asset dependency lists.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class BundleConfigDependency
{
    [Serializable]
    public class Entry
    {
        public class BundleDependencyComparer : IComparer<Entry>
        {
            #region IComparer<Entry> Members

            public int Compare(Entry x, Entry y)
            {
                // Orders entries by asset string using culture-sensitive string.CompareTo, so a
                // null asset on x throws.
                return x.asset.CompareTo(y.asset);
            }

            #endregion
        }

        public string asset;
        public List<string> dependencies;
    }

    public string asset;
    public List<GameObject> bundleReferences;
    public List<Entry> bundleDependencies;
    public bool selected;

    /// <summary>
    /// Starts with exactly one bundle reference and an empty dependency list.
    /// </summary>
    public BundleConfigDependency(string assetPath, UnityEngine.GameObject bundleReference)
    {
        asset = assetPath;
        bundleReferences = new List<GameObject>();
        bundleReferences.Add(bundleReference);
        bundleDependencies = new List<Entry>();
    }


}
