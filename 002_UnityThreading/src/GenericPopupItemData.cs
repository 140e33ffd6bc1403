/// <summary>
/// What a generic popup shows and calls back.
/// </summary>
public class GenericPopupItemData
{
	public string message;
	public GenericPopupTemplate.PopUpType popUpType;
	public GenericPopupCallback.CallbackItem callback;

	public GenericPopupItemData(string message, GenericPopupTemplate.PopUpType popUpType, GenericPopupCallback.CallbackItem callback)
	{
		this.message = message;
		this.popUpType = popUpType;
		this.callback = callback;
	}
}
