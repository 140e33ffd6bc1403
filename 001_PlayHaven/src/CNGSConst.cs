/// <summary>
/// Holds a five-state connection enum and a static poll period starting at 0.
/// </summary>
public class CNGSConst
{
	public enum SocialConnectionState
	{
		IDLE = 0,
		CONNECTING,
		COMPLETE,
		FAIL,
		CANCEL
	}
	
	public CNGSConst()
	{
	}
	
	
	public static uint NGS_POLL_FOR_MESSAGES_PERIOD = 0;
}
