// Plain stand-ins for the PlayHaven ad SDK's content types. Not the SDK.
namespace PlayHaven
{
	public class Error
	{
	}

	public class Purchase
	{
	}

	public class Reward
	{
	}
}
