/// <summary>
/// The layouts a generic popup can take.
/// </summary>
public class GenericPopupTemplate
{
	public enum PopUpType
	{
		NormalYN
	}
}
