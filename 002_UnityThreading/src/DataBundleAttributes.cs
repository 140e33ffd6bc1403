using System;

#pragma warning disable 0414 // The private field `x' is assigned but it is never used

/// <summary>
/// Marks a class as a table schema. AttributeUsage allows it only on classes.
/// </summary>
[AttributeUsage(AttributeTargets.Class)]
public class DataBundleClassAttribute : Attribute
{
	private bool transposeView;
	private string displayName;
	private bool localizable;

	/// <summary>
	/// Specify whether editor should have transposeView enabled as default
	/// </summary>
	public bool TransposeView { set { } }

	/// <summary>
	/// Specify string to use for table name in editor and generated code
	/// </summary>
	public string DisplayName { get { return displayName; } set { } }
	
	public bool Localizable
	{
		set { }
	}
}

/// <summary>
/// Marks a table column. AttributeUsage allows it only on fields.
/// </summary>
[AttributeUsage(AttributeTargets.Field)]
public class DataBundleFieldAttribute : Attribute
{
	/// <summary>
	/// DataBundleRuntime reads ei, ek and en by name through reflection, so renaming any of them
	/// breaks field caching.
	/// </summary>
	private int ei;
	private int columnWidth;
	private bool ek;
	private string tooltipInfo;
	private bool ignoreOnLoad;
	private bool en;

	/// <summary>
	/// Specify the column ID within DataBundle. ID will always be 0 for
	/// elements in collections
	/// </summary>
	public int Identifier { set { } }

	/// <summary>
	/// Specify fixed column width for editor
	/// </summary>
	public static readonly int defaultWidth = 0;
	public int ColumnWidth { get { return columnWidth; } set { } }

	/// <summary>
	/// Specify that the field is a resource, and should not be subject to optimization
	/// </summary>
	public bool StaticResource { set { } }

	/// <summary>
	/// Specify tooltip info to show in editor
	/// </summary>
	public string TooltipInfo { set { } }

	/// <summary>
	/// Ignores loading the field as a resource
	/// </summary>
	public bool IgnoreOnLoad { set { } }

	/// <summary>
	/// Ignore specified field during build process.
	/// </summary>
	public bool IgnoreOnBuild { set { } }
}

/// <summary>
/// Marks the key column of a table. It is only valid on fields.
/// </summary>
[AttributeUsage(AttributeTargets.Field)]
public class DataBundleKeyAttribute : Attribute
{
	public static readonly String fieldLead;

	private int columnWidth;
	private System.Type schema;
	/// <summary>
	/// DataBundleRuntime reads eq by name through reflection and prefixes it with fieldLead to
	/// build the key column's field ID.
	/// </summary>
	private string eq;
	private string displayValueOf;

	/// <summary>
	/// Specify fixed column width for editor
	/// </summary>
	public static readonly int defaultWidth = 0;
	public int ColumnWidth { get { return columnWidth; } set { } }

	public System.Type Schema { set { } }

	/// <summary>
	/// Specify table string
	/// </summary>
	public string Table { set { } }

	/// <summary>
	/// Specify special display of field value in editor
	/// </summary>
	public string DisplayValueOf { set { } }
}

[AttributeUsage(AttributeTargets.Field)]
public class DataBundleRecordTableFilterAttribute : Attribute
{
	private string table;

	public string Table { set { } }

	public DataBundleRecordTableFilterAttribute(string tableFilter)
	{
	}
}

/// <summary>
/// Specify which Schema a field of type DataBundleRecordKey is linked to
/// </summary>
[AttributeUsage(AttributeTargets.Field)]
public class DataBundleSchemaFilterAttribute : Attribute
{
	private System.Type schema;

	/// <summary>
	/// Specify the Schema class
	/// </summary>
	public System.Type Schema { set { } }

	public DataBundleSchemaFilterAttribute(System.Type schemaFilter)
	{
	}
}

/// <summary>
/// AllowMultiple lets one field carry several dropdown filters.
/// </summary>
[AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
public class DataBundleDropdownFilter : Attribute
{
	/// <summary>
	/// Separator character used to separate filters
	/// </summary>
	public static readonly char separator;
	public static readonly String indexLead = null;

	public static readonly String fieldLead;

	public static readonly String allTables;

	private string currentTable;
	private string filter;

	public string CurrentTable { set { } }

	public string Filter { set { } }

	public DataBundleDropdownFilter() { }

	public DataBundleDropdownFilter(String tableName) { }
}

/// <summary>
/// Specify a custom default value for a field if database is rebuilt
/// </summary>
[AttributeUsage(AttributeTargets.Field)]
public class DataBundleDefaultValueAttribute : Attribute
{
	private object value;

	/// <summary>
	/// Specify the value to assign to the field
	/// </summary>
	public object Value { set { } }

	/// <summary>
	/// There is one overload per supported literal type, because attribute arguments must be
	/// compile-time constants.
	/// </summary>
	public DataBundleDefaultValueAttribute(string value) { }
	public DataBundleDefaultValueAttribute(int value) { }
	public DataBundleDefaultValueAttribute(float value) { }
	public DataBundleDefaultValueAttribute(bool value) { }
}
