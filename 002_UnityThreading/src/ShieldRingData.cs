/*
 * Shared multiplier tables for shield rings: damage for matching and nonmatching layers, and
 * maximum hit points.
 */
using UnityEngine;

internal class ShieldRingData {

    public static readonly float[] MatchingDamageMultiplier = null;
    public static readonly float NonmatchingDamageMultiplier = 0f;

    public static readonly float[] MaxHitPointMultiplier = null;
}
