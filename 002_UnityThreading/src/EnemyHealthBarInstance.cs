/*
 * Holds the widgets of one bar prefab: its segment transforms and its health and name labels.
 */
using UnityEngine;

/// <summary>
/// Widgets of a single enemy health bar.
/// </summary>
[AddComponentMenu("Scripts/HUD/EnemyHealthBarInstance")]
public class EnemyHealthBarInstance : MonoBehaviour
{
	public Transform[] healthBarObjects;
	public UILabel healthText;
	public UILabel nameText;
}
