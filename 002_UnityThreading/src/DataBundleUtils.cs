/*
 * Loads and unloads Unity resources by data-bundle key through Resources. Every single-key load
 * overload funnels into the four-argument one, defaulting followRecordLinks and unloadAfterAction
 * to true; table-and-record overloads first join both parts with DataBundleRuntime.separator. The
 * core overload starts Resources.LoadAsync, and when that request completes it starts
 * Resources.UnloadUnusedAssets and runs onLoadComplete, which fetches the asset with
 * Resources.Load, passes it to the caller, and optionally calls UnloadUnityObjectsAtKey with the
 * same key. LoadUnityObjectsAsync only reports completion after an unused-asset sweep finishes.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Security.Cryptography;

public class DataBundleUtils {
    static readonly int typeShift = 0;
    static readonly int tableShift;
    static readonly int keyShift;

    public static void LoadUnityObjectsAtKeyAsync<T>(
        string tableRecordKey, Action<T> onComplete) {
        LoadUnityObjectsAtKeyAsync(tableRecordKey, true, onComplete);
    }

    public static void LoadUnityObjectsAtKeyAsync<T>(
        string tableRecordKey, bool followRecordLinks, Action<T> onComplete) {
        LoadUnityObjectsAtKeyAsync(tableRecordKey, followRecordLinks, true, onComplete);
    }

    public static void LoadUnityObjectsAtKeyAsync<T>(
        string tableRecordKey, bool followRecordLinks, bool unloadAfterAction, Action<T> onComplete) {
        // A null callback fails this assertion where Unity assertions are enabled.
        UnityEngine.Assertions.Assert.IsNotNull(onComplete);

        int resourceLoadCount = 0;
        List<String> resourcesToLoad = new List<string>();
        // Runs after the async request finishes; Resources.Load returns null for a missing path,
        // so a reference-type T then reaches onComplete as null, while a value-type T would throw
        // in the cast.
        Action onLoadComplete = delegate() {
            onComplete((T)(object)Resources.Load(tableRecordKey, typeof(T)));

            if (unloadAfterAction)
            {
                // If the count is explicitly set to maximum, we are unload-
                // ing the key. Otherwise we want to increase the count.
                if (resourceLoadCount != int.MaxValue)
                    resourceLoadCount++;

                // Unload receives the same key and link flag that were used for loading.
                UnloadUnityObjectsAtKey<T>(tableRecordKey, followRecordLinks);
            }
            else
            {
                // Required for this function to support recursion
                resourceLoadCount = int.MaxValue;
            }
        };
        Debug.Log("loading string: " + tableRecordKey);
        Debug.Log("tableRecordKey: " + tableRecordKey);

        // The type argument selects which object at the path is loaded; onLoadComplete uses the
        // same type again.
        ResourceRequest resourceRequest = Resources.LoadAsync(tableRecordKey, typeof(T));
        // UnloadUnusedAssets is started but not awaited before the callback runs.
        resourceRequest.completed += delegate(AsyncOperation aop) {
            Resources.UnloadUnusedAssets();
            onLoadComplete();
        };
    }

    public static void LoadUnityObjectsAtKeyAsync<T>(
        string table, string recordKey, Action<T> onComplete) {
        LoadUnityObjectsAtKeyAsync(table, recordKey, true, onComplete);
    }

    public static void LoadUnityObjectsAtKeyAsync<T>(
        string table, string recordKey, bool followRecordLinks, Action<T> onComplete) {
        LoadUnityObjectsAtKeyAsync(table, recordKey, followRecordLinks, true, onComplete);
    }

    public static void LoadUnityObjectsAtKeyAsync<T>(
        string table, string recordKey, bool followRecordLinks, bool unloadAfterAction, Action<T> onComplete) {

        // Example: table "Sounds" and recordKey "Hit" become "Sounds", separator, "Hit" as one
        // key.
        LoadUnityObjectsAtKeyAsync<T>(
            table + DataBundleRuntime.separator + recordKey,
            followRecordLinks, unloadAfterAction, onComplete);
    }

    public static void UnloadUnityObjectsAtKey<T>(string tableRecordKey) {
    }
    public static void UnloadUnityObjectsAtKey<T>(string tableRecordKey, bool followRecordLinks) {
    }

    public static void LoadUnityObjectsAsync<T>(string recordTable, Action onComplete) {
        // Defaults followRecordLinks to true.
        LoadUnityObjectsAsync<T>(recordTable, true, onComplete);
    }

    public static void LoadUnityObjectsAsync<T>(string recordTable, bool followRecordLinks, Action onComplete) {
        UnityEngine.Assertions.Assert.IsNotNull(onComplete);


        int resourceLoadCount = 0;
        List<String> resourcesToLoad = new List<string>();
        // onComplete fires only once Unity's unused-asset unload operation completes.
        Resources.UnloadUnusedAssets().completed += delegate(AsyncOperation aop) { onComplete(); };
    }

    public static void UnloadUnityObjects<T>(string recordTable) {
        // Defaults followRecordLinks to true.
        UnloadUnityObjects<T>(recordTable, true);
    }
    public static void UnloadUnityObjects<T>(string recordTable, bool followRecordLinks) {
    }
}
