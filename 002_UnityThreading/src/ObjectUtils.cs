/*
 * Picks the destroy call by context. In the editor while not playing it destroys at once.
 * Otherwise it uses deferred Destroy, where the asset flag is ignored.
 */
using System;
using UnityEngine;

public class ObjectUtils
{

    public static void DestroyImmediate(UnityEngine.Object obj)
    {
        DestroyImmediate(obj, false);
    }

    public static void DestroyImmediate(UnityEngine.Object obj, bool allowDestroyingAssets)
    {
        if (APIHelper.IsEditor() && !Application.isPlaying)
        {
            UnityEngine.Object.DestroyImmediate(obj, allowDestroyingAssets);
        }
        else
        {
            UnityEngine.Object.Destroy(obj);
        }
    }

}
