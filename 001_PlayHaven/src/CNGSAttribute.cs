/*
 * Wraps a native attribute handle; constructors either take an existing IntPtr as is or create a
 * native attribute from a name plus a signed, unsigned, string or byte-array value. ErrorCode
 * mirrors the status values the insert, update and meta-attribute lookup externs return, and most
 * externs take the handle first and an index into the attribute's values. GetFloat and SetFloat
 * carry a float through the string value at index 0 using invariant-culture text.
 */
using System;
using System.Runtime.InteropServices;

/// <summary>
/// Managed wrapper around a native attribute handle held in m_ptr. The named constructors create the
/// native attribute; nothing here deletes it.
/// </summary>
public class CNGSAttribute
{
	private const string m_ExternalFileName = "__Internal";
	
	/// <summary>
	/// Marshaled as an int, so each value must match the native status numbering; implicit
	/// numbering runs NO_ERROR 0 through VERSION_MISMATCH 8.
	/// </summary>
	public enum ErrorCode
	  {
		NO_ERROR = 0,
		  COLLECTION_MISMATCH,
		  COLLECTION_BUSY,
		  TYPE_MISMATCH,
		  NO_ATTRIBUTE,
		  ATTRIBUTE_EXISTS,
		  ALREADY_ASSOCIATED,
		  NO_COLLECTION,
		  VERSION_MISMATCH, 
		  COLLECTION_INVALID = 9, //if we added more types above, you have to change the number here!
	  };
	
    [DllImport(m_ExternalFileName, EntryPoint = "CNGSAttribute_New_int64")]
    private static extern IntPtr CNGSAttribute_New_int64(String name, long dataValue);

    [DllImport(m_ExternalFileName, EntryPoint = "CNGSAttribute_New_uint64")]
    private static extern IntPtr CNGSAttribute_New_uint64(String name, ulong dataValue);

    [DllImport(m_ExternalFileName, EntryPoint = "CNGSAttribute_New_str")]
    private static extern IntPtr CNGSAttribute_New_str(String name, String dataValue);

    /// <summary>
    /// The byte array is passed as a pointer to its data, and dataLength tells native code how many
    /// bytes to read.
    /// </summary>
    [DllImport(m_ExternalFileName, EntryPoint = "CNGSAttribute_New_encode")]
    private static extern IntPtr CNGSAttribute_New_encode(String name, Byte[] pDataToEncode, int dataLength);


    [DllImport(m_ExternalFileName, EntryPoint = "CNGSAttribute_Delete")]
    private static extern void CNGSAttribute_Delete(IntPtr attribute);

    [DllImport(m_ExternalFileName, EntryPoint = "CNGSAttribute_getName")]
    private static extern String CNGSAttribute_getName(IntPtr attribute);

    [DllImport(m_ExternalFileName, EntryPoint = "CNGSAttribute_InsertMetaAttribute")]
    private static extern ErrorCode CNGSAttribute_InsertMetaAttribute(IntPtr pAttribute, IntPtr pNewAttribute);

    [DllImport(m_ExternalFileName, EntryPoint = "CNGSAttribute_UpdateInt")]
    private static extern ErrorCode CNGSAttribute_UpdateInt(IntPtr pAttribute, long dataValue, uint index);

    [DllImport(m_ExternalFileName, EntryPoint = "CNGSAttribute_UpdateUInt")]
    private static extern ErrorCode CNGSAttribute_UpdateUInt(IntPtr pAttribute, ulong dataValue, uint index);

    [DllImport(m_ExternalFileName, EntryPoint = "CNGSAttribute_UpdateString")]
    private static extern ErrorCode CNGSAttribute_UpdateString(IntPtr pAttribute, String dataValue, uint index);

    [DllImport(m_ExternalFileName, EntryPoint = "CNGSAttribute_GetMetaAttributeByName")]
    private static extern ErrorCode CNGSAttribute_GetMetaAttributeByName(IntPtr pAttribute, String attributeName, ref IntPtr pOutAttribute);
	
    [DllImport(m_ExternalFileName, EntryPoint = "CNGSAttribute_GetMetaAttributeByIndex")]
    private static extern ErrorCode CNGSAttribute_GetMetaAttributeByIndex(IntPtr pAttribute, uint index, ref IntPtr pOutAttribute);
	
	[DllImport(m_ExternalFileName, EntryPoint = "CNGSAttribute_GetMetaAttributeCount")]
    private static extern uint CNGSAttribute_GetMetaAttributeCount(IntPtr pAttribute);
	
	[DllImport(m_ExternalFileName, EntryPoint = "CNGSAttribute_getVal_int64")]
    private static extern long CNGSAttribute_getVal_int64(IntPtr attribute, uint index);

    [DllImport(m_ExternalFileName, EntryPoint = "CNGSAttribute_getVal_uint64")]
    private static extern ulong CNGSAttribute_getVal_uint64(IntPtr attribute, uint index);

    [DllImport(m_ExternalFileName, EntryPoint = "CNGSAttribute_getVal_string")]
    private static extern String CNGSAttribute_getVal_string(IntPtr attribute, uint index);
	
    [DllImport(m_ExternalFileName, EntryPoint = "CNGSAttribute_GetArraySize")]
    private static extern uint CNGSAttribute_GetArraySize(IntPtr attribute);

    /// <summary>
    /// The caller-supplied byte array is passed as a pointer for native code to write into.
    /// </summary>
    [DllImport(m_ExternalFileName, EntryPoint = "CNGSAttribute_getVal_base64")]
    private static extern int CNGSAttribute_getVal_base64(IntPtr attribute, Byte[] pRawDataArray, uint index);
	
	/// <summary>
	/// Raw native handle. It stays zero only for the parameterless constructor.
	/// </summary>
	public IntPtr m_ptr;
	
	
	/// <summary>
	/// Stores the handle as given, so several wrappers can hold the same native attribute.
	/// </summary>
	public CNGSAttribute(IntPtr ptr)
	{
		m_ptr = ptr;
	}

	/// <summary>
	/// The attribute's first value as a float; it is kept as text.
	/// </summary>
	public float GetFloat()
	{
		// float.Parse throws ArgumentNullException on a null string and FormatException on
		// non-numeric text; "2.5" parses to 2.5 in every culture.
		return float.Parse(CNGSAttribute_getVal_string(m_ptr, 0), System.Globalization.CultureInfo.InvariantCulture);
	}

	public void SetFloat(float value)
	{
		// The "R" format writes text that parses back to the same float, for example 0.1f as
		// "0.1", so GetFloat returns exactly what was set.
		CNGSAttribute_UpdateString(m_ptr, value.ToString("R", System.Globalization.CultureInfo.InvariantCulture), 0);
	}

	public CNGSAttribute()
	{
	}

    public CNGSAttribute(String name, UInt64 dataValue)
	{
		m_ptr = CNGSAttribute_New_uint64(name, dataValue);
	}
	
    /// <summary>
    /// An int argument such as 5 selects this Int64 overload over UInt64, since a signed target is
    /// preferred; 5UL selects the UInt64 one.
    /// </summary>
    public CNGSAttribute(String name, Int64 dataValue)
	{
		m_ptr = CNGSAttribute_New_int64(name, dataValue);
	}
	
    public CNGSAttribute(String name, String dataValue)
	{
		m_ptr = CNGSAttribute_New_str(name, dataValue);
	}
	
	/// <summary>
	/// dataLength is passed separately, so it may cover only the start of the array.
	/// </summary>
	public CNGSAttribute(String name, Byte[] pDataToEncode, int dataLength)
	{
		m_ptr = CNGSAttribute_New_encode(name, pDataToEncode, dataLength);
	}	
}
