/// <summary>
/// Pairs an avatar id with the network time, in seconds, of its hiring, and has two attribute-name
/// strings for storing them.
/// </summary>
public class HireInfo
{
	private int avatarId;

	private long hiredOnNetworkTimeSeconds;

	private static readonly string ATTR_AVATAR_ID;

	private static readonly string ATTR_HIRED_ON_NETWORK_TIME_SECONDS;

	public long HiredOnNetworkTimeSeconds
	{
		set
		{
		}
	}

	private HireInfo()
	{
	}

	public HireInfo(int avatarId, long hiredOnNetworkTimeSeconds)
	{
	}
}
