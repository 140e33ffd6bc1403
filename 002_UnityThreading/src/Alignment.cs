/// <summary>
/// How two combatants stand toward each other.
/// </summary>
public enum Alignment
{
	Friendly,
	Enemy
}
