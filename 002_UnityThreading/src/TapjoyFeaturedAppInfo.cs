/// <summary>
/// Data struct for one featured app: amount, display cap, cost, store id, text and URLs.
/// </summary>
public struct TapjoyFeaturedAppInfo
{
	public int amount;
	public int maxTimesToDisplayThisApp;
	public string cost;
	public string storeId;
	public string name;
	public string description;
	public string iconURL;
	public string redirectURL;
	public string fullScreenAdURL;
}
