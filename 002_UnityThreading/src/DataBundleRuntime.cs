using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Security.Cryptography;
#if UNITY_EDITOR
using UnityEditor;
#endif

public class DataBundleRuntime
{
    public static readonly String defaultLanguage;
    private bool initialized = false;
    private static DataBundleRuntime instance = null;

    public static readonly String notLocalized;
    public static readonly char separator;
    public static readonly String resourceFolder = null;

    [NonSerialized]
    Hashtable schemaTableKeyFieldValue;
    [NonSerialized]
    List<String> stringList;
    [NonSerialized]
    Dictionary<string, List<DataBundleFieldData>> cachedFieldData = new Dictionary<string, List<DataBundleFieldData>>();

    private bool tableCacheDirty;

    public class DataBundleResourceInfo
    {
        public string path;
        public bool staticResource;
        public bool ignoreOnLoad;
    }

    private class DataBundleFieldData
    {
        public System.Reflection.FieldInfo fInfo;

        public string fieldID;
        public bool staticRes;
        public bool ignoreOnLoad;
    }

    public bool TableCacheDirty
    {
        set
        {
            tableCacheDirty = value;
            if (value)
                cachedFieldData.Clear();
        }
    }

    public static void Clear()
    {
        if (instance != null)
        {
            instance = null;
        }
    }

    public static void Initialize()
    {
        instance = new DataBundleRuntime();
    }

    private void CacheFieldData(string typeName, Type objectDataType)
    {
        System.Reflection.FieldInfo[] fields =
            objectDataType.GetFields();

        List<DataBundleFieldData> list = new List<DataBundleFieldData>();
        cachedFieldData.Add(typeName, list);

        foreach (System.Reflection.FieldInfo fInfo in fields)
        {
            DataBundleFieldData data = new DataBundleFieldData();
            data.fInfo = fInfo;
            foreach (Attribute attr in
                Attribute.GetCustomAttributes(fInfo))
            {
                DataBundleFieldAttribute databundleFieldAttr =
                    attr as DataBundleFieldAttribute;
                if (databundleFieldAttr != null)
                {
                    System.Reflection.FieldInfo fieldInfo = typeof(DataBundleFieldAttribute).GetField("ei", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
                    data.fieldID = ((int)fieldInfo.GetValue(databundleFieldAttr)).ToString();

                    fieldInfo = typeof(DataBundleFieldAttribute).GetField("ek", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
                    data.staticRes = (bool)fieldInfo.GetValue(databundleFieldAttr);

                    fieldInfo = typeof(DataBundleFieldAttribute).GetField("en", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
                    data.ignoreOnLoad = (bool)fieldInfo.GetValue(databundleFieldAttr);
                }
                DataBundleKeyAttribute databundleKeyAttribute =
                    attr as DataBundleKeyAttribute;
                if (databundleKeyAttribute != null)
                {
                    System.Reflection.FieldInfo fieldInfo = typeof(DataBundleKeyAttribute).GetField("eq", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
                    data.fieldID = DataBundleKeyAttribute.fieldLead + (string)fieldInfo.GetValue(databundleKeyAttribute);
                }
            }

            list.Add(data);
        }
    }
}
