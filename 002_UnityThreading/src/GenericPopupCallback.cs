/// <summary>
/// What a generic popup calls when it is answered.
/// </summary>
public class GenericPopupCallback
{
	public delegate void Callback(int id);

	public class CallbackItem
	{
		public Callback callback;
		public int id;

		public CallbackItem(Callback callback, int id)
		{
			this.callback = callback;
			this.id = id;
		}
	}
}
