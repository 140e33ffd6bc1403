/// <summary>
/// A product the in-app store sells.
/// </summary>
public class CInAppPurchaseProduct
{
}
