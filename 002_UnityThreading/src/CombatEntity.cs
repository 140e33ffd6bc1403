/// <summary>
/// An entity that takes part in combat.
/// </summary>
public class CombatEntity : StateMachine
{
}
