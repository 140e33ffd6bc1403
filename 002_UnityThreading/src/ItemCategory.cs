/// <summary>
/// Groups string constants used as item keys: top-level categories, color tags, rarity and rank
/// tags, armor slots, currency and reward keys, and weapon kinds.
/// </summary>
public static class ItemCategory
{
	public const string GUNS = "GUNS";
	/// <summary>
	/// Color keys mix an uppercase prefix with a capitalized color name, so a match must use
	/// exactly this spelling.
	/// </summary>
	public const string COLOR_Blue = "COLOR_Blue";
	public const string COLOR_Purple = "COLOR_Purple";
	public const string COLOR_Red = "COLOR_Red";
	public const string ATTACHMENTS = "ATTACHMENTS";
	public const string COLLECTABLES = "COLLECTABLES";
	public const string COMMON = "COMMON";
	public const string UNCOMMON = "UNCOMMON";
	public const string RARE = "RARE";
	public const string EPIC = "EPIC";
	public const string RANKA = "RANKA";
	public const string RANKB = "RANKB";
	public const string RANKC = "RANKC";
	public const string RANKX = "RANKX";
	public const string ARMOR = "ARMOR";
	public const string HEAD = "HEAD";
	public const string TORSO = "TORSO";
	public const string LEGS = "LEGS";
	public const string IAPS = "IAPS";
	public const string AWARDSBP = "AWARDSBP";
	public const string EXPLODIUM = "EXPLODIUM";
	public const string SC = "SC";
	public const string HC = "HC";
	public const string XP = "XP";
	public const string TIER = "TIER";
	public const string GROUP = "GROUP";
	public const string MYSTERYPACKS = "MYSTERYPACKS";
	public const string HEALTHPACKS = "HEALTHPACKS";
	/// <summary>
	/// From here on the weapon kind keys are lowercase, unlike the uppercase keys above, and
	/// default string comparison in .NET is case-sensitive.
	/// </summary>
	public const string BEAM = "beam";
	public const string CHAIN = "chain";
	public const string FLAME = "flame";
	public const string HOMING = "homing";
	public const string LASER = "laser";
	public const string RIFLE = "rifle";
	public const string PISTOL = "pistol";
	public const string ROCKET = "rocket";
	public const string SHOTGUN = "shotgun";
	public const string SPECIAL = "special";
	public const string SPREAD = "spread";
}
