/*
 * Declares native entry points for a collection handle: freshness and last-upload timestamps, its
 * name, its attribute count, inserting an attribute, and looking one up by name or index. Lookups
 * write the found attribute handle through a ref IntPtr and report a CNGSAttribute.ErrorCode.
 */
using System;
using System.Runtime.InteropServices;

public class CNGSAttributeCollection
{
	private const string m_ExternalFileName = "__Internal";
	
	/// <summary>
	/// Protected so derived classes can reach the handle; it holds IntPtr.Zero until assigned.
	/// </summary>
	protected IntPtr m_instPtr;
	
    [DllImport(m_ExternalFileName, EntryPoint = "NGSCollection_GetCollectionFreshnessTimestamp")]
    private static extern ulong NGSCollection_GetCollectionFreshnessTimestamp(IntPtr pCollection);

    [DllImport(m_ExternalFileName, EntryPoint = "NGSCollection_InsertAttribute")]
    private static extern CNGSAttribute.ErrorCode NGSCollection_InsertAttribute(IntPtr pCollection, IntPtr pAttribute);
	
	[DllImport(m_ExternalFileName, EntryPoint = "NGSCollection_GetAttributeByName")]
    private static extern CNGSAttribute.ErrorCode NGSCollection_GetAttributeByName(IntPtr pCollection, String attributeName, ref IntPtr pOutAttribute);

    [DllImport(m_ExternalFileName, EntryPoint = "NGSCollection_GetAttributeCount")]
    private static extern uint NGSCollection_GetAttributeCount(IntPtr pCollection);

    [DllImport(m_ExternalFileName, EntryPoint = "NGSCollection_GetAttributeByIndex")]
    private static extern CNGSAttribute.ErrorCode NGSCollection_GetAttributeByIndex(IntPtr pCollection, uint index, ref IntPtr pOutAttribute);

    [DllImport(m_ExternalFileName, EntryPoint = "NGSCollection_GetCollectionName")]
    private static extern String NGSCollection_GetCollectionName(IntPtr pCollection);

    [DllImport(m_ExternalFileName, EntryPoint = "NGSCollection_GetLastUploadedTimestamp")]
    private static extern ulong NGSCollection_GetLastUploadedTimestamp(IntPtr pCollection);

	public CNGSAttributeCollection(IntPtr ptr)
	{
	}
	
    public CNGSAttributeCollection(String collectionName)
	{
	}
}
