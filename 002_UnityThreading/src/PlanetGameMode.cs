/**
 * GameMode detected by Planet Selection to control path taken
 */
public enum PlanetGameMode
{
    Campaign,
    Arcade,
    
    /// <summary>
    /// Count equals the number of modes, 2, and must stay last.
    /// </summary>
    Count
}
