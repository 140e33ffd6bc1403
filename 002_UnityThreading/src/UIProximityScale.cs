/*
 * Component that relates its own GameObject to proximityObject along one chosen axis, with a
 * minimum scale distance. A private field caches a target Transform, and Start and Update are its
 * Unity hooks.
 */
using UnityEngine;

/// <summary>
/// Scale whatever gameObject this is attached to, based on the proximity (distance) to given proximity object.
/// </summary>
[AddComponentMenu("Scripts/UI/UIProximityScale")]
public class UIProximityScale : MonoBehaviour
{
  /// <summary>
  /// The proximity object used to base scaling this gameObject by.
  /// </summary>
  public Transform proximityObject;

  /// <summary>
  /// The minimum scale distance.
  /// </summary>
  public float minScaleDistance;

  /// <summary>
  /// The values X = 0 and Y = 1 equal Vector3's indexer positions for x and y.
  /// </summary>
  public enum ProximityAxis
  {
    X = 0,
    Y = 1,
  }

  /// <summary>
  /// Proximity axis to use, X-axis or Y-axis.
  /// </summary>
  public ProximityAxis proximityAxis;

  /// <summary>
  /// Cache this transform's target transform.
  /// </summary>
  private Transform targetObject;

  void Start()
  {
  }

  /// <summary>
  /// Unity calls Update every frame while the component is enabled.
  /// </summary>
  void Update()
  {
  }
}
