/*
 * Profile for the local player. The constructor builds mission status, statistics and player data,
 * plus two mission-progress managers: the local one with saving enabled and the arcade one
 * without. The active manager starts as the local one. Player data shares the LevelData singleton
 * and starts loading XP. Events report new items, new collections and level-ups.
 */
using System;
using UnityEngine;

public class LocalProfile : Profile
{
	private PlayerData playerData;

	private MissionStatus missionStatus;

	private PlayerStatisticsManager playerStatistics;

	private MissionProgressManager activeMissionProgress;

	private MissionProgressManager localMissionProgress;

	private MissionProgressManager arcadeMissionProgress;

	private CNGSLocalUser localUser;

	private BroListManager broListManager;

	private ProfileManager profileManager;

	private ItemDataManager itemDataManager;

	private Texture2D profilePic;

	public event Action<ItemData, bool> NewItemEvent;

	public event Action<CollectionData> NewCollectionEvent;

	public event Action<int> LevelUpEvent;

	public long EndlessModeScore
	{
		set
		{
		}
	}

	public long ForceEndlessModeScore
	{
		set
		{
		}
	}

	public LocalProfile(CNGSLocalUser localUser, BroListManager broListManager, ProfileManager profileManager)
	{
		missionStatus = new MissionStatus();
		playerStatistics = new PlayerStatisticsManager();
		playerData = new PlayerData();
		activeMissionProgress = new MissionProgressManager(broListManager, profileManager, true);
		// Active and local are the same object, so progress made before any switch is local
		// progress.
		localMissionProgress = activeMissionProgress;
		// Passes false for isSavingEnabled, so this manager is created without saving.
		arcadeMissionProgress = new MissionProgressManager(broListManager, profileManager, false);
		this.localUser = localUser;
		this.broListManager = broListManager;
		this.profileManager = profileManager;
		// Every profile shares one LevelData instance, and each new profile calls LoadXP on it
		// again.
		playerData.levelData = SingletonClass<LevelData>.Instance;
		playerData.levelData.LoadXP();
	}

	public override void SetupNewProfile()
	{
	}

	public void SwitchToLocalMissionProgress()
	{
	}

	public void SwitchToArcadeMissionProgress()
	{
	}

	public void OnItemViewed(int inventoryId)
	{
	}

	public void MarkAllViewed()
	{
	}

	public void OnItemViewed(string itemId)
	{
	}

	public void AwardArmorBonus(ItemData item)
	{
	}

	public void AwardCollectionBonus(CollectionData collection)
	{
	}

	/// <summary>
	/// A local profile has server data once it has a local user of the service.
	/// </summary>
	public override bool GServeDataExists()
	{
		return localUser != null;
	}

	public override string ProfileToJsonString()
	{
		// Adds nothing beyond ProfileFieldsToJsonString.
		return ProfileFieldsToJsonString();
	}
}
