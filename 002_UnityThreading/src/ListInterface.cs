using UnityEngine;

/// <summary>
/// Base of the UI lists.
/// </summary>
public class ListInterface : MonoBehaviour
{
	public virtual object[] ListAccess { get; set; }
}
