/*
 * Serializable key/value pair whose key is a separator-joined path, with the value kept as a
 * string.
 */
using UnityEngine;
using System;

[Serializable]
public class DataBundleHashObject
{
    private enum SchemaLayout
    {
        Schema,
        Table,
        Key,
        FieldID,
        Count
    }

    [SerializeField]
    string key;
    [SerializeField]
    string valueString;
  
    string[] keyArr;
    public string ValueAsString { get { return valueString; } private set { valueString = value; } }
    /// <summary>
    /// keyArr has no SerializeField, so it is filled only when Key is assigned here; a null key
    /// throws in Split.
    /// </summary>
    public string Key { set { key = value; keyArr = key.Split(DataBundleRuntime.separator); } }

    public DataBundleHashObject() { }

    public DataBundleHashObject(string key) { Key = key; }

    public DataBundleHashObject(string key, string asString)
    {
        Key = key;
        ValueAsString = asString;
    }
}
