/*
 * Holds two shared public static floats, q and qSquared, both starting at zero.
 */
using UnityEngine;

public static class GlickoRating
{
	public static float qSquared = 0;
	public static float q = 0;
}
