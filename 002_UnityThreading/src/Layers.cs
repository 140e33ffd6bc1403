/// <summary>
/// The project's physics layers.
/// </summary>
public static class Layers
{
	/// <summary>
	/// Layers 8 to 14 are user layers; Unity reserves 0 to 7 for built-in ones.
	/// </summary>
	public const int PlayerOne = 8;
	public const int MeleeRing = 9;
	public const int BuildingRing = 10;
	public const int BaseRing = 11;
	public const int PowerupRing = 12;
	public const int AreaDamageRing = 13;
	public const int BarrierRing = 14;
}
