/*
 * Data-bundle schema for sound themes keyed by ThemeName, with a record key tagged to its own
 * schema and a table tagged to USoundThemeEventSetSchema.
 */
using System.Security.Policy;
using UnityEngine;

[DataBundleClassAttribute]
public class USoundThemeSetSchema {
    
    [DataBundleFieldAttribute(ColumnWidth = 300)]
    [DataBundleKeyAttribute]
    public string ThemeName;

    /// <summary>
    /// Tagging with this same schema lets a theme refer to another theme row as its parent.
    /// </summary>
    [DataBundleSchemaFilterAttribute(typeof(USoundThemeSetSchema))]
    [DataBundleFieldAttribute(ColumnWidth = 300)]
    public DataBundleRecordKey parentTheme;
	
	[DataBundleFieldAttribute(ColumnWidth = 300)]
	[DataBundleSchemaFilterAttribute(typeof(USoundThemeEventSetSchema))]
	public DataBundleRecordTable events;
}
