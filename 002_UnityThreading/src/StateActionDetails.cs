/// <summary>
/// What a state does when it starts or completes.
/// </summary>
[System.Serializable]
public class StateActionDetails
{
}
