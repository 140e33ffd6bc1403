/// <summary>
/// Declares three enums of named states; each value takes its implicit integer from declaration
/// order, starting at zero.
/// </summary>
public enum GServeState
{
    Normal,
    HasAvatarConflict,
    ResolvingAvatarConflict,
    HasSessionConflict,
    ResolvingSessionConflict
}

public enum GServeGameCenterState
{
    LoggedOut,
    LoggingInGameCenter,
    LoggingInGServe,
    LoggedIn
}

public enum GServeFacebookState
{
    LoggedOut,
    LoggingIn,
    LoggedIn
}
