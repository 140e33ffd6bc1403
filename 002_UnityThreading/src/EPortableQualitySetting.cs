public enum EPortableQualitySetting
{
    None,
    Low,
    Medium,
    High,
    VeryHigh,
    /// <summary>
    /// Count equals the number of real levels plus None, so it can size arrays or bound loops.
    /// </summary>
    Count //This should always be last
}
