/// <summary>
/// The settings of a mission.
/// </summary>
public class MissionSettings
{
}
