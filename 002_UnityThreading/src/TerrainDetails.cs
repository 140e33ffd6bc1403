/// <summary>
/// Details of a terrain type.
/// </summary>
public class TerrainDetails
{
}
