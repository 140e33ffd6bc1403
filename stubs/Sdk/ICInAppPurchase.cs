// Plain stand-in for the in-app purchase SDK. Not the SDK.
namespace ICGameServices
{
	public class ICInAppPurchase
	{
		public enum TRANSACTION_STATE
		{
			PURCHASED
		}
	}
}
