/// <summary>
/// A named sound event of a sound theme.
/// </summary>
[System.Serializable]
public class SoundThemeEvent
{
	public string eventName;
}
