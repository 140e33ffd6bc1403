/*
 * Holds a localized text key and plain message text, with an OnEnable hook.
 */
using UnityEngine;

[AddComponentMenu("Scripts/HUD/DisplayHUDMessage")]
public class DisplayHUDMessage : MonoBehaviour
{
	public string localizedTextKey;
	public string messageText;
	
	private void OnEnable()
	{
	}
}
