/*
 * Serializable wrapper holding one record key string in a Unity-serialized field.
 */
using UnityEngine;
using System;

[Serializable]
public class DataBundleRecordKey
{
    public DataBundleRecordKey() { }

    public DataBundleRecordKey(String key) { recordKey = key; }

    [SerializeField]
    String recordKey;
}
