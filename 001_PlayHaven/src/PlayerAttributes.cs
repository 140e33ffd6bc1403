/// <summary>
/// Names two uint values that set the upper and lower 16 bits respectively.
/// </summary>
public enum PlayerAttributes : uint {
    Alien       = 0xFFFF0000,
    Predator    = 0x0000FFFF,
}
