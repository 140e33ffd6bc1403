/// <summary>
/// Modifiers to an entity's stats.
/// </summary>
public class EntityStatModifiers
{
}
