// The host's part: a player's input, shared by the scenes.
using UnityEngine;

/// <summary>
/// Stands in for a player's input: walks along +x for the given distance.
/// </summary>
class Walk : MonoBehaviour
{
	public float distance;

	void Update()
	{
		float step = Mathf.Min(distance, 2.0f * Time.deltaTime);
		distance -= step;
		transform.position += new Vector3(step, 0.0f, 0.0f);
	}
}
