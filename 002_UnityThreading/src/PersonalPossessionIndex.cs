/// <summary>
/// The things a player can possess.
/// </summary>
public enum PersonalPossessionIndex
{
	None,
	Possessed_Turret,
	Possessed_CrackerBox
}
