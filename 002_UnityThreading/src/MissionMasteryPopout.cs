/*
 * The end-of-mission popout. It has common and mastery object groups, title, time, prize and tier
 * labels, fanfare star sprites and kill effects, and a bonus loot display with a position, offset,
 * rotation and interpolation time. It tracks a display timer, whether the highest tier was
 * reached, and a loot Pickup with its collected flag. OnLootCollected matches the signature of
 * Pickup's collected-event delegate.
 */
using UnityEngine;

/// <summary>
/// Popout showing mission mastery results and bonus loot.
/// </summary>
public class MissionMasteryPopout : MonoBehaviour
{
	public GameObject commonObjects;
	public GameObject masteryObjects;
	
	public UILabel titleLabel;
	public UILabel timeLabel;
	public UILabel timeValue;
	public UILabel prizeLabel;
	public TimedCounter prizeValue;
	public UILabel tierLabel;
	
	public UISprite[] fanfareStars;
	public string[] fanfareStarSprites;
	public ParticleSystem[] fanfareKillEffects;
	
	public UILabel bonusLootLabel;
	public Transform bonusLootDisplayPosition;
	public float bonusLootDisplayOffset;
	public float bonusLootDisplayRotation;
	
	public float displayDuration;
	public float bonusLootInterpDuration;
	
	private float displayTimer;
	private ControlStateController controller;
	private bool highestTierReached;
	private Pickup lootItem;
	private bool lootCollected;
	private float lootPosInterpTimer;
	
	private void Awake()
	{
	}
	
	private void LateUpdate()
	{
	}
	
	private void OnEnable()
	{
	}
	
	private void OnDisable()
	{
	}
	
	private void Configure()
	{
	}
	
	private void OnLootCollected(GameObject pickupOwner)
	{
	}
}
