namespace Zenmetor.RuntimeDataProtection
{
    /// <summary>
    /// A value kept protected in memory.
    /// </summary>
    public struct Encrypted<T>
    {
    }
}
