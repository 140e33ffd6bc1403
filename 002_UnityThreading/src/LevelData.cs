/*
 * Singleton table of per-level total XP, HP, bonus currency and rank. LoadXP fills it through
 * LoadedXP, whose shape matches Loader's text-download callback.
 */
using UnityEngine;

public class LevelData : SingletonClass<LevelData>
{
	private int countXP;

	private int[] totalXP;

	private int[] HP;

	private GameCurrency[] bonusCurrency;

	private string[] rank;

	public LevelData()
	{
		countXP = 0;
		// All four arrays hold 150 entries, indices 0 to 149.
		totalXP = new int[150];
		HP = new int[150];
		bonusCurrency = new GameCurrency[150];
		rank = new string[150];
	}

	public void LoadXP()
	{
	}

	private void LoadedXP(string fileContents, object notUsed)
	{
	}
}
