/// <summary>
/// The trailing comments give each member's implicit integer; NumTypes comes before Random.
/// </summary>
public enum ShieldRingLayerType
{
    None,       // 0
    Blue,       // 1
    Red,        // 2
    Purple,     // 3
    All,        // 4
    NumTypes,   // 5
    Random      // 6
}
