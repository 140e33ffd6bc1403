/*
 * The health bar that follows an enemy. It has a bar prefab, an anchor transform, a step count and
 * a scale, and one static root object shared by every bar. Each instance keeps its actor, bar
 * instance, segment transforms, shield ring and health label. It has handlers for the entity's
 * damage and removal events, a refresh, a name setter and a switch to timer display.
 */
using UnityEngine;

/// <summary>
/// Health bar shown over an enemy.
/// </summary>
[AddComponentMenu("Scripts/HUD/EnemyHealthBar")]
public class EnemyHealthBar : MonoBehaviour
{
	public static readonly string HealthBarRootName;
	
	protected static GameObject barsRoot;
	
	public GameObject barPrefab;
	public Transform position;
	public int numberOfSteps;
	
	protected Actor actor;
	private GameObject barInstance;
	protected Transform[] healthBarObjects;
	
	public float scale;
	
	private ShieldRing _ShieldRing;
	private UILabel healthText;
	private bool continuallyRefresh;
	
	private void Awake()
	{
	}
	
	private void Start()
	{
	}
	
	private void OnDestroy()
	{
	}
	
	private void OnEnable()
	{
	}
	
	private void OnDisable()
	{
	}
	
	private void LateUpdate()
	{
	}
	
	protected void OnEntityHandleDamage(DamagePayload damageInfo)
	{
	}
	
	protected void OnEntityRemoved(GameObject entityOwner)
	{
	}
	
	protected void RefreshBars()
	{
	}
	
	public void SetNameValue(string name)
	{
	}
	
	public void SetToTimerBar()
	{
	}
}
