/// <summary>
/// The native objects that report events to registered delegates.
/// </summary>
public enum DelegateObjects
{
	SERVER_CONNECTION_STATUS
}
