/*
 * Enums naming leaderboard time scopes and the possible states of a challenge.
 */
using UnityEngine;

public enum GameCenterLeaderboardTimeScope
{
    Today,
    Week,
    AllTime
}
	
public enum GameCenterChallengeState
{
    Invalid,
    Pending,
    Completed,
    Declined
}
