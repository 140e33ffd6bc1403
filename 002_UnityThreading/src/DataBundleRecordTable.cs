/*
 * Serializable wrapper storing a single record table name in a Unity-serialized field.
 */
using System;
using UnityEngine;

[Serializable]
public class DataBundleRecordTable
{
    public DataBundleRecordTable() { }

    public DataBundleRecordTable(String table) { recordTable = table; }

    [SerializeField]
    String recordTable;
}
