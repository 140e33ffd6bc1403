/// <summary>
/// Anonymous login states; LoggedOut is zero and so the default.
/// </summary>
public enum GServeAnonymousState
{
    LoggedOut,
    LoggingIn,
    LoggedIn
}
