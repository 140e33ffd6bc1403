/// <summary>
/// Scene names as string constants; unlike ItemName, a value may differ from its constant's
/// spelling (BRO_SELECT_SCENE holds "BroSelect_Scene"), so the value, not the constant name, is the
/// text any comparison or load sees.
/// </summary>
public static class LevelName
{
	public const string STARTUP_SCENE = "Startup_Scene";
	public const string INIT_SCENE = "Init_Scene";
	public const string BRO_SELECT_SCENE = "BroSelect_Scene";
	public const string MENU_V2_SCENE = "Menu_V2_Scene";
	public const string LOADING_SCENE = "Loading_Scene";
	public const string HUD_SCENE = "HUD_Scene";
	public const string DEBUG_SCENE = "Debug_Scene";
	public const string FORCED_UPGRADE_SCENE = "ForcedUpgrade_Scene";
	public const string USER_CHANGED_SCENE = "UserChanged_Scene";
	public const string AVATAR_CONFLICT_SCENE = "AvatarConflict_Scene";
	public const string SESSION_ERROR_SCENE = "SessionError_Scene";
	public const string PROFILE_LOAD_ERROR_SCENE = "ProfileLoadError_Scene";
}
