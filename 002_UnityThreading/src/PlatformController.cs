/// <summary>
/// The gamepads connected, and the input axes each reads.
/// </summary>
public static class PlatformController
{
	public class Controller
	{
		public string[] Axis;
	}

	public static Controller[] Controllers =
	{
		new Controller { Axis = new[] { "s1x", "s1y" } },
		new Controller { Axis = new[] { "s2x", "s2y" } }
	};
}
