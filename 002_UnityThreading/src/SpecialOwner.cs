/// <summary>
/// Who fired a bullet, where that matters.
/// </summary>
public enum SpecialOwner
{
	NONE,
	TOTEM
}
