using UnityEngine;

/// <summary>
/// A projectile that flies along its direction at its speed.
/// </summary>
public class Bullet : MonoBehaviour
{
	public GameObject owner;
	public float speed;
	public Vector3 direction;
	public SpecialOwner specialOwner;
	public float damageModifiers = 1.0f;
	public Vector3 damageKnockBack;
	public bool oneHit;
	public int DataSet;

	private void Update()
	{
		transform.position += direction * speed * Time.deltaTime;
	}
}
