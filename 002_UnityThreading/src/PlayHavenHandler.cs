using UnityEngine;
using ICGameServices;

public class PlayHavenHandler : SingletonMonoBehavior<PlayHavenHandler> {

    /// <summary>
    /// Read as a byte flag, not a bool, so keep it as a static field of this exact name and type.
    /// </summary>
    public static byte instantiateOnAccess = 0; //instantiate this handler on launch

    private static readonly string IAPProgressUIPrefab = null;

    /// <summary>
    /// Nonzero tracking state for one VGP purchase lives in these fields, so only one product id
    /// can be held at a time.
    /// </summary>
    private bool initialized;
    private bool showOnResumePlacement; //should the resume placement be displayed
    private bool placementOpen; //is the placement currently displayed?

    //VGP IAP data
    private bool VGPIAPInProgress;
    private string VGPProductId;

    private PopupsQueueManager popupManager;

    private GameObject iapProgressPanel;

    /// <summary>
    /// Write-only; nothing outside can read back whether the resume placement is pending.
    /// </summary>
    public bool ShowOnResumePlacement {
        set {
            showOnResumePlacement = value;
        }
    }

    void Awake() {
    }

    public void Destroy() {
    }

    public void Restore() {
    }

    public void Initialize() {
    }

    public void CancelContentRequest() {
    }

    //user initiated a VGP purchase (process payment if not already purchased), product identifer in instance data
    public void LogIAPSuccess( string productId ) {
    }

    //user initiated a VGP purchase -- canceled or declined
    public void LogIAPFailure( string productId ) {
    }

    /// <summary>
    /// Separate from LogIAPFailure so a user cancel can be told apart from a decline.
    /// </summary>
    public void LogIAPCancellation( string productId ) {
    }

    //callback from PH when interactive content is dismissed
    private void DismissHandler( string placement ) {
    }

    private void ErrorHandler( string placement, string errorDescription ) {
    }

    //callback from PH after an IAP offer is invoked and before the price is checked
    private void PurchaseInitiatedHandler( string productId ) {
    }

    //show or remove IAP in-progress UI
    private void SetIAPProgressVisible( bool inVisible ) {
    }

    //check messages from PH related to VGP karma
    public void ServicePendingIAP( PopupsQueueManager popupMgr ) {
    }

    //purchase state change -- dequeue from processing queue
    private void IAPComplete( ICInAppPurchase.TRANSACTION_STATE state, string productId ) {
    }

}//PlayHavenHandler
