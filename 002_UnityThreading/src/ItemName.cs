/// <summary>
/// Holds item identifiers as compile-time string constants, each value spelled exactly like its
/// constant's name, grouped under comments into item types, weapon attachments, weapons and armor.
/// Nothing in the class computes or checks anything; other code refers to an item by one of these
/// strings. Being const, each value is copied into the code that uses it when that code is
/// compiled, so an edited string takes effect only where the users are rebuilt.
/// </summary>
public static class ItemName
{
	// Types
	public const string Crate_Common = "Crate_Common";
	public const string Crate_Uncommon = "Crate_Uncommon";
	public const string Crate_Rare = "Crate_Rare";
	public const string Health_Bundle_1 = "Health_Bundle_1";
	public const string Health_Bundle_2 = "Health_Bundle_2";
	public const string Health_Pack_1 = "Health_Pack_1";
	public const string IAP_Pack_1 = "IAP_Pack_1";
	public const string IAP_Pack_2 = "IAP_Pack_2";
	public const string Mystery_Pack_1 = "Mystery_Pack_1";
	public const string Mystery_Pack_2 = "Mystery_Pack_2";
	public const string Mystery_Pack_3 = "Mystery_Pack_3";

	// Weapon Attachments
	public const string Attachment_004 = "Attachment_004";
	/// <summary>
	/// The attachment constants shown run from 004 to 007 only; no constant exists for any other
	/// attachment number.
	/// </summary>
	public const string Attachment_005 = "Attachment_005";
	public const string Attachment_006 = "Attachment_006";
	public const string Attachment_007 = "Attachment_007";

	// Weapons
	public const string GUN_chain_001 = "GUN_chain_001";
	/// <summary>
	/// Within each weapon family the numeric suffixes are neither contiguous nor sorted (pistols
	/// list 004, 007, 009, 003), so a name cannot be produced from a counter and checked against
	/// these constants.
	/// </summary>
	public const string GUN_chain_002 = "GUN_chain_002";
	public const string GUN_chain_003 = "GUN_chain_003";

	public const string GUN_laser_003 = "GUN_laser_003";
	public const string GUN_laser_001 = "GUN_laser_001";

	public const string GUN_pistol_004 = "GUN_pistol_004";
	public const string GUN_pistol_007 = "GUN_pistol_007";
	public const string GUN_pistol_009 = "GUN_pistol_009";
	public const string GUN_pistol_003 = "GUN_pistol_003";

	public const string GUN_rifle_005 = "GUN_rifle_005";
	public const string GUN_rifle_001 = "GUN_rifle_001";
	public const string GUN_rifle_002 = "GUN_rifle_002";
	public const string GUN_rifle_003 = "GUN_rifle_003";

	public const string GUN_rocket_005 = "GUN_rocket_005";
	public const string GUN_rocket_006 = "GUN_rocket_006";
	public const string GUN_rocket_001 = "GUN_rocket_001";
	public const string GUN_rocket_004 = "GUN_rocket_004";

	public const string GUN_shotgun_008 = "GUN_shotgun_008";
	public const string GUN_shotgun_009 = "GUN_shotgun_009";
	public const string GUN_shotgun_001 = "GUN_shotgun_001";
	public const string GUN_shotgun_005 = "GUN_shotgun_005";

	public const string GUN_spread_001 = "GUN_spread_001";
	public const string GUN_spread_002 = "GUN_spread_002";

	// Armor
	public const string Armor_000_Head = "Armor_000_Head";
	/// <summary>
	/// Each armor set is named by a three-digit number and a body part: Head, Legs or Torso.
	/// </summary>
	public const string Armor_000_Legs = "Armor_000_Legs";
	public const string Armor_000_Torso = "Armor_000_Torso";

	/// <summary>
	/// Set 001 has only Legs and Torso; there is no Armor_001_Head, so a set is not guaranteed all
	/// three parts.
	/// </summary>
	public const string Armor_001_Legs = "Armor_001_Legs";
	public const string Armor_001_Torso = "Armor_001_Torso";

	public const string Armor_002_Head = "Armor_002_Head";
	public const string Armor_002_Legs = "Armor_002_Legs";
	public const string Armor_002_Torso = "Armor_002_Torso";

	public const string Armor_003_Head = "Armor_003_Head";
	/// <summary>
	/// Parts are listed in varying order (Torso before Legs here), which has no effect since each
	/// constant stands alone.
	/// </summary>
	public const string Armor_003_Torso = "Armor_003_Torso";
	public const string Armor_003_Legs = "Armor_003_Legs";

	public const string Armor_004_Head = "Armor_004_Head";
	public const string Armor_004_Torso = "Armor_004_Torso";
	public const string Armor_004_Legs = "Armor_004_Legs";

	public const string Armor_005_Head = "Armor_005_Head";
	public const string Armor_005_Legs = "Armor_005_Legs";
	public const string Armor_005_Torso = "Armor_005_Torso";

	public const string Armor_006_Head = "Armor_006_Head";
	public const string Armor_006_Legs = "Armor_006_Legs";
	public const string Armor_006_Torso = "Armor_006_Torso";

	public const string Armor_007_Head = "Armor_007_Head";
	public const string Armor_007_Legs = "Armor_007_Legs";
	public const string Armor_007_Torso = "Armor_007_Torso";
}
