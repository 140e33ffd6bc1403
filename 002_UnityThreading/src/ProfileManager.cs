/*
 * The central profile service. It holds the local player profile, three AI profiles (current,
 * default and friend) and an indexed array of remote profiles, and it offers loading, saving,
 * selling, reset and reboot handling over them. Saving can be turned off with a message, and
 * saving everything to the server is flagged separately. It also keeps a count of server messages
 * received through the message queue callback.
 */
using Zenmetor.RuntimeDataProtection;
using UnityEngine;

public class ProfileManager {

    private ItemDataManager itemDataManager;
    private GServeManager gserveManager;
    private BroListManager broListManager;
    
    private LocalProfile playerProfile;
    private RemoteProfile currentAiProfile;
    private RemoteProfile defaultAiProfile;
    private RemoteProfile friendAiProfile;
    /// <summary>
    /// Slots filled and cleared by index through SetRemoteProfile and RemoveRemoteProfile.
    /// </summary>
    private Profile[] remoteProfile;

    private bool isSaveEnabled;     
    private bool isSaveAllToServerEnabled; //need this separate, since private text data needs to be sent with every save (loaded on app boot)
    private int numGServeMessages;
    private bool isLoaded;

    /// <summary>
    /// The profile manager made last: the game makes one.
    /// </summary>
    public static ProfileManager Instance { get; private set; }

    public ProfileManager( ItemDataManager itemDataManager , GServeManager gserveManager , BroListManager broListManager ) {
        // Set on every construction, so Instance names the most recently created manager and stays
        // null until one exists.
        Instance = this;
    }

    public void LoadAll() {        
    }

    public void SaveAll() {
    }

    public void SetNumGServeMessages( int newNumMessages ) {
    }

    public void SaveProfile() {
    }

    public void SaveDeviceNameAndModel() {
    }

    public void SaveMissionProgress() {
    }

    public void SaveMissionStatus() {
    }

    public void SaveBrotherhoodStatus() {
    }

    public void SetupNewProfile() {
    }

    public void DisableSaving( string message ) {
    }

    public void SetAiProfile( RemoteProfile remoteProfile ) {        
    }

    public void HandleReboot() {        
    }

    public void Reset() {
    }

    public void Sell( string itemId ) {
    }

    /// <summary>
    /// Selling works by item id or by the item itself; both paths end in the private DoSell.
    /// </summary>
    public void Sell( InventoryItem item ) {
    }

    private void DoSell( InventoryItem item ) {
    }

    public void SetRemoteProfile( Profile profile , int index ) {
    }

    public void RemoveRemoteProfile( int index ) {
    }

    void OnMessagesReceived( CNGSMessageQueue inMessageQueue , int numMessages ) {
    }
}
