/// <summary>
/// Base of the delegate interfaces through which the online service reports back.
/// </summary>
public interface CNGSBaseDelegateInterface
{
}
