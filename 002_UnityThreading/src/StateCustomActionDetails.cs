/// <summary>
/// An extra action a state runs.
/// </summary>
[System.Serializable]
public class StateCustomActionDetails
{
}
