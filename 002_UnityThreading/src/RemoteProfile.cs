/*
 * A profile for another user, filled from the game server. It implements the remote-user and user
 * delegate callbacks, so completed loads of summary, public and private data, tampering notices
 * and presence changes arrive here. It records when the user was hired, in network-time seconds,
 * against a hire duration. It can send that user messages and experience. It keeps a profile
 * picture, loading and disposal flags, and a list of BroStatusListener objects added and removed
 * through its methods.
 */
using System.Collections.Generic;
using Zenmetor.RuntimeDataProtection;
using UnityEngine;

public class RemoteProfile : Profile , CNGSRemoteUserDelegateInterface , CNGSUserDelegateInterface {

    private static readonly long SECONDS_PER_MIN = 0L;
    private static readonly long SECONDS_PER_HOUR = 0L;
    private static readonly long SECONDS_PER_DAY = 0L;
    private static readonly long HIRE_DURATION_SECONDS = 0L;

    public long HiredOnNetworkTimeSeconds { 
        set {

        } 
    }

    /// <summary>
    /// Shared by every RemoteProfile, whereas the readonly id below can only be assigned during
    /// construction and is fixed per instance afterwards.
    /// </summary>
    private static int nextId = 0;

    private CNGSRemoteUser remoteUser;
    private BroListManager broListManager;
    private List<BroStatusListener> broStatusListeners;

    /// <summary>
    /// Stored in network-time seconds, so it compares directly with the seconds-based constants
    /// above.
    /// </summary>
    private long hiredOnNetworkTimeSeconds;
    private bool isValid;
    private bool isLoading;
    private bool disposed;

    private Texture2D profilePic;
    private readonly int id;

    public RemoteProfile( CNGSRemoteUser remoteUser , BroListManager broListManager ) {
    }

    public void OnBrotherhoodClear() {        
    }

    public void ReceiveNotifySummaryDataLoadedFromServer( CNGSUser srcUser , CNGSServerObject.ErrorCode resultStatus ) {
    }

    public void ReceiveNotifyPublicDataLoadedFromServer( CNGSUser srcUser , CNGSServerObject.ErrorCode resultStatus ) {
    }

    public void ReceiveNotifyPrivateDataLoadedFromServer( CNGSUser srcUser, CNGSServerObject.ErrorCode resultStatus ) {
    }

    public void ReceiveNotifyTamperingDetected( CNGSUser srcUser , CNGSServerObject.ErrorCode resultStatus ) {
    }

    public void ReceiveNotifyFriendChangedPresenceStatus( CNGSRemoteUser srcUser ) {        
    }

    public override void SetupNewProfile() {
    }

    //send push notification
    public virtual void SendMessage( string message , ulong duration ) {
    }

    public virtual void SendExperience( string text , long experience , ulong duration ) {
    }

    public void LoadSummaryData() {
    }

    public void LoadPublicData() {        
    }

    public void DoLoad() {        
    }

    public void SetLocked( bool locked ) {        
    }

    private void DoLoadSummaryData( bool success ) {
    }

    private void DoLoadPublicData( bool success ) {        
    }

    public void AddBroStatusListener( BroStatusListener l ) {        
    }

    public void RemoveBroStatusListener( BroStatusListener l ) {        
    }

    public void FireStatusChanged() {
    }

    private void FireSummaryLoadComplete( bool success ) {        
    }

    private void FirePublicLoadComplete( bool success ) {        
    }

    /// <summary>
    /// A remote profile has server data once it loaded valid data.
    /// </summary>
    public override bool GServeDataExists() {
        // Until valid data has loaded, the profile reports that no server data exists.
        return isValid;
    }

    public override string ProfileToJsonString() {
        // A remote profile adds nothing beyond the fields every profile shares.
        return ProfileFieldsToJsonString();
    }
}
