/// <summary>
/// The icons an off-screen indicator can show.
/// </summary>
public enum IconType
{
	Generic
}
