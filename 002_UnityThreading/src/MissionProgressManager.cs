/*
 * Tracks one mission run: planet, mission and wave, duration, player and AI health, death and
 * revives used, collected SC, HC, XP and kills, collectables, ids of destroyed saveables, and
 * accumulated enemy stat modifiers. The static attribute names are the keys for these values.
 * Whether the run is saved is fixed at construction. LocalProfile builds one saving manager and
 * one non-saving manager.
 */
using System.Collections.Generic;
using UnityEngine;

public class MissionProgressManager
{
	private int planet;

	private int mission;

	private int wave;

	private float durationSeconds;

	public float playerHealth;

	public float aiHealth;

	private bool isPlayerDead;

	private int revivesUsed;

	private EntityStatModifiers accumulatedEnemyStatModifier;

	/// <summary>
	/// The list is public, so other code can add or remove entries directly as well as through
	/// CacheItem and RemoveCollectable.
	/// </summary>
	public List<CollectableItem> collectables;

	private int collectedSC;

	private int collectedHC;

	private int collectedXP;

	private int collectedKills;

	private int totalMissionXP;

	private MissionScoreManager scoreManager;

	/// <summary>
	/// Ids passed to OnSaveableDestroy.
	/// </summary>
	private List<int> destroyedSaveables;

	private BroListManager broListManager;

	private ProfileManager profileManager;

	/// <summary>
	/// Readonly, so it is set only in the constructor.
	/// </summary>
	private readonly bool isSavingEnabled;

	private static readonly string ATTR_PLANET;

	private static readonly string ATTR_MISSION;

	private static readonly string ATTR_WAVE;

	private static readonly string ATTR_MISSION_DURATION;

	private static readonly string ATTR_PLAYER_HEALTH;

	private static readonly string ATTR_AI_HEALTH;

	private static readonly string ATTR_PLAYER_POS;

	private static readonly string ATTR_PLAYER_DIR;

	private static readonly string ATTR_AI_POS;

	private static readonly string ATTR_AI_DIR;

	private static readonly string ATTR_COLLECTABLE_COUNT;

	private static readonly string ATTR_COLLECTED_SC;

	private static readonly string ATTR_COLLECTED_HC;

	private static readonly string ATTR_COLLECTED_XP;

	private static readonly string ATTR_COLLECTED_KILLS;

	private static readonly string ATTR_TOTAL_MISSION_XP;

	private static readonly string ATTR_PLAYER_ISDEAD;

	private static readonly string ATTR_REVIVES_USED;

	private static readonly string ATTR_DESTROYED_SAVEABLES_COUNT;

	private static readonly string ATTR_DESTROYED_SAVEABLE_ID;

	private static readonly string ATTR_EXISTING_SAVEABLES_COUNT;

	private static readonly string ATTR_EXISTING_SAVEABLE_ID;

	private static readonly string META_ATTR_SAVEABLE_ID;

	private static readonly string ATTR_ENEMY_STAT_MODIFIERS;

	public float DurationSeconds
	{
		set
		{
		}
	}

	public int CollectedXP
	{
		set
		{
		}
	}

	public int TotalMissionXP
	{
		set
		{
		}
	}

	public MissionProgressManager(BroListManager broListManager, ProfileManager profileManager, bool isSavingEnabled)
	{
		// The lists and the modifier exist before Clear runs. scoreManager, broListManager and
		// profileManager are assigned only after it, so Clear sees them as null.
		accumulatedEnemyStatModifier = new EntityStatModifiers();
		collectables = new List<CollectableItem>();
		destroyedSaveables = new List<int>();
		this.isSavingEnabled = isSavingEnabled;
		Clear();
		scoreManager = new MissionScoreManager();
		this.broListManager = broListManager;
		this.profileManager = profileManager;
	}

	public void Clear()
	{
	}

	public void ResumeCurrentGame(MissionSettings missionSettings)
	{
	}

	public void OnMissionSuccess()
	{
	}

	public void OnMissionFail()
	{
	}

	public void AddEnemyStatModifier(EntityStatModifiers stats, string enemyId)
	{
	}

	public void CacheKill()
	{
	}

	public void CacheSC(int SC)
	{
	}

	public void CacheItem(CollectableItem item)
	{
	}

	public void RemoveCollectedXP(int xp)
	{
	}

	public void RemoveCollectedSC(int sc)
	{
	}

	public void RemoveCollectable(CollectableItem item)
	{
	}

	private void ClearCollected()
	{
	}

	public void OnSaveableDestroy(int id)
	{
	}

	public void OnPlayerDeath()
	{
	}

	public void OnPlayerRevive()
	{
	}
}
