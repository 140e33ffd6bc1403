/*
 * Keeps a mission score, with fields for kill streaks, streak multipliers, a streak break time and
 * the previous kill time. It also holds remote players' scores and a delay and timer for sending
 * score packets. Update, OnDamage and OnKill are the entry points.
 */
using UnityEngine;

public class MissionScoreManager
{
	private int missionScore;

	private int[] streakKills;

	private int[] streakMultipliers;

	private int currentStreak;

	private int currentMultiplierIndex;

	private int currentStreakScore;

	private int lastStreakScore;

	private float streakBreakTimeSec;

	private float previousKillTime;

	private int[] remotePlayerScore;

	private float multiplayerScorePacketDelay;

	private float multiplayerScorePacketTimer;

	private Multiplayer multiplayer;

	private MultiplayerPacketManager multiplayerPacketManager;

	public MissionScoreManager()
	{
	}

	public void SetRemotePlayerScore(int score, int remotePlayerIndex)
	{
	}

	public void OnMissionStart()
	{
	}

	public void OnMissionFinish()
	{
	}

	public void Update()
	{
	}

	public void OnDamage(Actor killer, Actor victim, DamagePayload damage)
	{
	}

	public void OnKill(Actor killer, Actor victim)
	{
	}

	private void UpdateStreakMultiplier()
	{
	}

	public void Reset()
	{
	}
}
