/// <summary>
/// What a state does when it starts or completes: the method of that name on the controller's
/// object, or on an object above it, is called.
/// </summary>
[System.Serializable]
public class StateActionDetails
{
	public string methodName;
}
