/*
 * Binds a native JSON object map. CreateObjectRepresentationFromString builds a native map from a
 * JSON string, and getDataAt looks up a value by a path whose separator the caller supplies. Value
 * functions then report that value's type and read it as a bool, an unsigned 64-bit integer or a
 * string, and CObjectMap_destroy releases the map.
 */
using System;
using System.Runtime.InteropServices;
using UnityEngine;


/// <summary>
/// C# Wrapper for C++ CObjectMap object
/// </summary>
public class CObjectMap
{
	private const string m_ExternalFileName = "__Internal";
	
	public enum ErrorCode
	{
		NO_ERROR = 0,
		TYPE_MISMATCH = 1,
		NO_PATH = 2
	};
	
	/// <summary>
	/// This private mirror of the native value type tags is marshalled as an int, so each number
	/// must match the native side.
	/// </summary>
	private enum Type : int
	{
		COM_TYPE_OBJECT = 0,
		COM_TYPE_ARRAY = 1,
		COM_TYPE_BOOL = 2,
		COM_TYPE_INT = 3,
		COM_TYPE_STRING = 4,
		COM_TYPE_NULL = 5
	};
	
	public IntPtr m_ptr;

	public CObjectMap(IntPtr ptr)
	{
	}

	
	[DllImport(m_ExternalFileName)]
	private static extern void CObjectMap_destroy(IntPtr ptr);
	
    [DllImport(m_ExternalFileName)]
    private static extern IntPtr CObjectMap_CreateObjectRepresentationFromString(string inputJSON);
	
	/// <summary>
	/// The separator is a parameter, so a path written as "a/b" needs "/" as the separator and one
	/// written as "a.b" needs ".".
	/// </summary>
	[DllImport(m_ExternalFileName)]
	private static extern IntPtr CObjectMap_getDataAt(IntPtr ptr, string path, string pathSeparator);

	[DllImport(m_ExternalFileName)]
	private static extern Type CObjectMapValue_getType(IntPtr objectMapReference);
	
	[DllImport(m_ExternalFileName)]
	private static extern bool CObjectMapBool_get(IntPtr objectMapReference);
	
	/// <summary>
	/// Integer values come back as UInt64.
	/// </summary>
	[DllImport(m_ExternalFileName)]
	private static extern System.UInt64 CObjectMapInt_get(IntPtr objectMapReference);
	
	[DllImport(m_ExternalFileName)]
	private static extern string CObjectMapString_get(IntPtr objectMapReference);
}
