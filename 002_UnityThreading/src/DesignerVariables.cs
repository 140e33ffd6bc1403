/// <summary>
/// Values that designers tune.
/// </summary>
public class DesignerVariables
{
	public enum Operation
	{
	}
}
