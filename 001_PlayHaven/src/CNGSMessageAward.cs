using UnityEngine;
using System;
using System.Runtime.InteropServices;

/// A message associated with a service that awards the user with items.
public class CNGSMessageAward : CNGSMessage
{
#if UNITY_IOS && !UNITY_EDITOR
	private const string m_ExternalFileName = "__Internal";
	[DllImport(m_ExternalFileName, EntryPoint = "CNGSMessageAward_GetExperience")]
	protected static extern Int64 CNGSMessageAward_GetExperience(IntPtr msg);
	[DllImport(m_ExternalFileName, EntryPoint = "CNGSMessageAward_GetHardCurrency")]
	protected static extern Int64 CNGSMessageAward_GetHardCurrency(IntPtr msg);
	[DllImport(m_ExternalFileName, EntryPoint = "CNGSMessageAward_GetSoftCurrency")]
	protected static extern Int64 CNGSMessageAward_GetSoftCurrency(IntPtr msg);
	[DllImport(m_ExternalFileName, EntryPoint = "CNGSMessageAward_GetItems")]
	protected static extern String CNGSMessageAward_GetItems(IntPtr msg, int itemIndex, ref int outNumItems);
	[DllImport(m_ExternalFileName, EntryPoint = "CNGSMessageAward_GetNumItemTypes")]
	protected static extern int CNGSMessageAward_GetNumItemTypes(IntPtr msg);
#endif // #if UNITY_IOS && !UNITY_EDITOR
}
