/*
 * Data-bundle schema pairing an integer key column with an AudioClip column.
 */
using UnityEngine;

#pragma warning disable 0108

[DataBundleClassAttribute]
public class USoundThemeClipsetSchema {
    
    [DataBundleFieldAttribute(ColumnWidth = 200)]
    [DataBundleKeyAttribute]
    public int UnimportantKey;

    [DataBundleFieldAttribute(ColumnWidth = 400)]
    public AudioClip audioClip;
}
