/// <summary>
/// The achievement condition met when everything to destroy is destroyed.
/// </summary>
public static class AchievementConditionDestroyComplete
{
	public const string EVENT_NAME = "destroyComplete";
}
