/*
 * Binds native push notification functions: registering with a key and an authentication string,
 * checking and toggling whether notifications are enabled, and reading the payload as a string.
 * Every member is static, so no instance handle is involved.
 */
using System.Runtime.InteropServices;

public class CPushNotification
{
	private const string m_ExternalFileName = "__Internal";


    [DllImport(m_ExternalFileName)]
    private static extern bool PushNotification_Register(string key, string authentication);

	[DllImport(m_ExternalFileName)]
    private static extern bool PushNotification_IsEnabled();

    [DllImport(m_ExternalFileName)]
	public static extern string PushNotification_GetPayLoad();    

	[DllImport(m_ExternalFileName)]
	public static extern void PushNotification_ToggleEnable(bool enable);

	public static void ToggleEnable(bool enable)
	{
	}
}
