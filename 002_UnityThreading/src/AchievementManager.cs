//-----------------------------------------------------------------------------
//  Singleton class that reports achievements to gamecenter if we're logged in,
//  and reports offline achievements when we log in.
//-----------------------------------------------------------------------------

using UnityEngine;
using System;

/// <summary>
/// Provides an interface to an Achievement within a class.
/// This is designed to be used by this script and nothing else.
/// </summary>
public class AchievementManager : MonoBehaviour 
{
	/// <summary>
	/// Details about a specific achievement including ID and type.
	/// </summary>
	[Serializable]
	public class AchievementDetails
	{
		public string id;					// id for the achievement
		public AchievementType category;	// category the achievement goes into
		/// <summary>
		/// A higher version lets earlier entries be skipped.
		/// </summary>
		public float version;				// a version number for the achievement so we can update skip all previous ones
										
		private float percent;				// the percent to complete for this achievement
		/// <summary>
		/// Write-only: with no getter, only this class can read the stored percent.
		/// </summary>
		public float Percent
		{
			set
			{
				percent = value;
			}
		}
		/// <summary>
		/// Set when an unlock happened offline and still has to be sent.
		/// </summary>
		private bool needsSync;				// if the achievement needs to be synced because we unlocked it offline
		public bool NeedsSync
		{
			set
			{
				needsSync = value;
			}
		}
	}
	
	
	#region Internal classes
	// Classes used to define achievement types
	// We're using classes so that we keep all the achievement 
	// information together
	[Serializable]
	public enum AchievementType
	{
		Arcade,
		Armor,
		Campaign,
		Enemy,
		Guns,
		Player,
		Social,
		/// <summary>
		/// Count is not a category. It equals 7, the number of values above it, so it must stay
		/// last.
		/// </summary>
		Count
	}
	[Serializable]
	public class Arcade_Achievement
	{
	}
	[Serializable]
	public class Armor_Achievement
	{
		private string[] itemIds;
	}
	[Serializable]
	public class Campaign_Achievement
	{
		/// <summary>
		/// Example: planet 2, mission 3 gives 3 + 10*2 = 23 missions in total.
		/// </summary>
		private int planet, mission;		// mission + (10*planet) for total # of missions
	}
	[Serializable]
	public class Enemy_Achievement
	{
		private int kills;
	}
	[Serializable]
	public class Gun_Achievement
	{
		private string[] itemIds;
	}
	[Serializable]
	public class Player_Achievement
	{
	}
	[Serializable]
	public class Social_Achievement
	{
	}
	#endregion
	
	// ATTR_ACHIEVEMENT
	// This defines the prefix for the key we'll use
	// when saving the achievement to the profile.
	// save variable for whether the achievement is unlocked
	static readonly string ATTR_ACHIEVEMENT_BASE = "achievements.gamecenter.";
	/// <summary>
	/// Suffixes separate the percent entry from the sync entry stored under the same prefix.
	/// </summary>
	static readonly string ATTR_ACHIEVEMENT_PERCENT = ".percent";
	
	// flag used to track whether we've sent a particular
	// achievement to the game center.
	static readonly string ATTR_ACHIEVEMENT_SYNC = ".sync";
	
	/// <summary>
	/// Array of entries that need updating. Setting these
	/// values will enable the achievement to be reported.
	/// </summary>
	public AchievementDetails[] achievementDetails;
	
	// Links to other managers
	private ProfileManager profileManager;
	
	void Awake () 
	{
		// get the managers
		profileManager = ProfileManager.Instance;
		
		Debug.Log("AchievementManager Created");
	}
	
	/// <summary>
	/// Attempts to report an achievement to the game center.
	/// The percent is not saved to the profile until synced.
	/// This version is typically called by mid-game
	/// achievements that are generally high level and where
	/// we don't need to keep track of the exact percent
	/// </summary>
	public void ReportAchievement(string id, float percentComplete)
	{		
		// This overload never saves the profile.
		ReportAchievement(id,percentComplete,false);
	}
	
	/// <summary>
	/// Attempts to report an achievement to the game center
	/// This version saves the profile immediately, and
	/// should only be used for very high level achievements
	/// where it's acceptable to lose the player's progress.
	/// </summary>
	public void ReportAchievement(string id, float percentComplete,bool saveProfile)
	{
	}
	
	/// <summary>
	/// Reports the campaign achievements based on the mission
	/// and planet. Individual achievements are handling inside
	/// this function based on their requirements and will only
	/// report if the percentage has increased
	/// </summary>
	public void CheckCampaignAchievements(int planet, int mission)
	{		
	}
	
	/// <summary>
	/// When we log in, sync any achievements that haven't been synced
	/// on the profile but have a > 0 percent
	/// </summary>
	public void SyncOfflineAchievements()
	{
	}
	
	/// <summary>
	/// Wipe any achievements and update the profile tracking
	/// This will forcibly wipe any achievements that were earned
	/// so use with caution.
	/// </summary>
	public void ResetAchievements()
	{
	}

}
