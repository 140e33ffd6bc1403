/// <summary>
/// The results of the online service's calls, in the native order.
/// </summary>
public enum CNGSErrorCode
{
	CNGS_NO_ERROR,
	CNGS_ERROR
}
