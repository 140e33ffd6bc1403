/*
 * A floating HUD label. It either stays at a world position (Static) or follows a transform
 * (Attached), with an optional animation timed against a total time and a maximum offset. A
 * private step positions it for the HUD camera.
 */
using UnityEngine;

/// <summary>
/// Floating text label shown on the HUD.
/// </summary>
public class HoverInfo : MonoBehaviour
{
	/// <summary>
	/// Positioning mode of the label.
	/// </summary>
	public enum HoverInfoMode
	{
		Static,
		Attached
	}
	
	private static readonly float AnimTotalTime;
	private static readonly float AnimMaxOffset;
	
	private HoverInfoMode _Mode;
	private Transform _AttachTransform;
	private UILabel labelWidget;
	private float _AnimTimer;
	private bool _Animated;
	
	public bool Animated
	{
		set
		{
			_Animated = value;
		}
	}
	
	public string Text
	{
		set
		{
		}
	}
	
	public void SetWorldPosition(Vector3 worldPosition)
	{
	}
	
	public void AttachToTransform(Transform transform)
	{
	}
	
	private void UpdatePositionForHudCamera()
	{
	}
	
	private void Awake()
	{
	}
	
	private void Update()
	{
	}
}
