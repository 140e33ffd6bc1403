using UnityEngine;

/// <summary>
/// Reacts when the object it sits on is damaged.
/// </summary>
public class OnDamageStruct : MonoBehaviour
{
	public void OnDamage(float damageModifiers)
	{
	}
}
