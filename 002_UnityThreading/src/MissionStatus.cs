/*
 * Tracks, per planet game mode, how many missions are unlocked and how many are completed, plus
 * mastery bit flags for each mode and mission slot. Status runs from Locked through Completed to
 * three mastery tiers.
 */
using System;
using System.Collections;

public class MissionStatus
{
	public class StatusData
	{
		public int[] numMissionsUnlocked;

		public int[] numMissionsComplete;

		public BitArray[,] missionMasteryFlags;

		public StatusData()
		{
			// One entry per PlanetGameMode value. For example, two modes give arrays of length 2
			// and a 2 by MaxSupportedMissions flag grid.
			int count = Enum.GetValues(typeof(PlanetGameMode)).Length;
			numMissionsUnlocked = new int[count];
			numMissionsComplete = new int[count];
			// A new BitArray grid holds only nulls, so each cell needs its own BitArray before
			// flags can be set.
			missionMasteryFlags = new BitArray[count, MaxSupportedMissions];
			Init();
		}

		public void Init()
		{
		}

		public void Reset()
		{
		}
	}

	public enum Status
	{
		Locked = 0,
		Unlocked = 1,
		Completed = 2,
		Mastered1 = 3,
		Mastered2 = 4,
		Mastered3 = 5,
		/// <summary>
		/// Equals the number of states listed before it.
		/// </summary>
		Count = 6,
	}

	public static readonly int MaxSupportedMissions;

	public static readonly int MasteryBase;

	public static readonly int MasteryCount;

	private static readonly string ATTR_MISSION_STATUS_COUNT;

	private static readonly string ATTR_MISSION_UNLOCKED;

	private static readonly string ATTR_MISSION_COMPLETE;

	private static readonly string ATTR_MISSION_MASTERY;

	private StatusData[] statusData;

	public MissionStatus()
	{
	}

	public void ResetStatus()
	{
	}

	public void SetMissionCompleted(int planet, int mission, PlanetGameMode gameMode)
	{
	}

	public void SetMissionMastered(int planet, int mission, PlanetGameMode gameMode, int masteryTier)
	{
	}

	public void UnlockMission(int planet, int mission, PlanetGameMode gameMode)
	{
	}

	private void DecodeMasteryString(int planet, PlanetGameMode gameMode, int masteryTier, string data)
	{
	}

	public void UnlockAll()
	{
	}
}
