// Item stat keys
public static class ItemStat
{
	public const string Power = "Power";
	/// <summary>
	/// Slots is stored under the key "SLT", not under its member name.
	/// </summary>
	public const string Slots = "SLT";
	public const string RPM = "RPM";
	public const string DEF = "DEF";
	public const string SPD = "SPD";
	public const string HPB = "HPB";
}
