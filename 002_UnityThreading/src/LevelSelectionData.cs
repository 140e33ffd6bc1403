using System.Collections.Generic;

/// <summary>
/// The levels chosen for each slot, stored under a tag.
/// </summary>
public class LevelSelectionData
{
	public List<int> levels = new List<int>();

	/// <summary>
	/// The level chosen for the slot, or null when none was.
	/// </summary>
	public int? GetData(int index)
	{
		return index < levels.Count ? (int?)levels[index] : null;
	}
}
