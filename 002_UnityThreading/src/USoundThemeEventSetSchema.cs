/// <summary>
/// The data bundle schema of a set of sound theme events.
/// </summary>
public class USoundThemeEventSetSchema
{
}
