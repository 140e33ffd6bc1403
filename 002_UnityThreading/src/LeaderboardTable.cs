using UnityEngine;

/// <summary>
/// A leaderboard table.
/// </summary>
public class LeaderboardTable : MonoBehaviour
{
}
