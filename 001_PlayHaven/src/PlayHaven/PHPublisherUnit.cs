/*
 * Enums for why a content unit was dismissed and how a purchase ended.
 */
namespace PlayHaven
{
	public enum DismissType
	{
		Unknown = 0,
		PHPublisherContentUnitTriggeredDismiss,
		PHPublisherNativeCloseButtonTriggeredDismiss,
		PHPublisherApplicationBackgroundTriggeredDismiss,
		PHPublisherNoContentTriggeredDismiss
	} 
	
	public enum PurchaseResolution
	{
		Buy,
		Cancel,
		Error
	}
}
