/*
 * Marks a navigation point. While enabled, a waypoint flagged appearAsLiving shows its state
 * machine's widgetName on a child TextMesh named Label; while disabled it shows N/A. The editor
 * gizmo draws its SphereCollider as a blinking cyan sphere.
 */
using UnityEngine;

/// <summary>
/// Path navigation waypoints.
/// </summary>
[AddComponentMenu("Scripts/Environment/WayPoint")]
public class WayPoint : Entity
{
	/// <summary>
	/// Set to true to show the waypoint's label
	/// </summary>
	public bool appearAsLiving;
	
	/// <summary>
	/// Health
	/// </summary>
	public override float Health
	{
		set
		{
			// blank
		}
	}

	/// <summary>
	/// On enable event.
	/// </summary>
	private void OnEnable()
	{
		StateMachine sm = transform.gameObject.GetComponent<StateMachine>();
		
		// if this is a living breathing waypoint...
		if ( appearAsLiving && sm != null )
		{
			// set the label
			transform.Find("Label").GetComponent<TextMesh>().text	= sm.widgetName;
		}
	}
	
	/// <summary>
	/// On disable event.
	/// </summary>
	private void OnDisable()
	{
		// set label
		if ( appearAsLiving )
		{
			transform.Find("Label").GetComponent<TextMesh>().text	= "N/A";
		}
	}
	
	/// <summary>
	/// Update when selected by the editor.
	/// </summary>
	private void OnDrawGizmos()
	{	
		// draw marker
		Vector3 center = transform.position;
		float radius = gameObject.GetComponent<SphereCollider>().radius;
		
		// Example: Time × 8 modulo 2 ramps alpha from 0 up to 2 every quarter second, so the
		// sphere blinks four times a second.
		float timeMask = (Time.time * 8.0f) % 2.0f;
		Color gizmoColor = new Color( Color.cyan.r, Color.cyan.g, Color.cyan.b, timeMask );
		
		GizmoHelper.DrawSphere( center, radius, true, 16, gizmoColor );
	}
}
