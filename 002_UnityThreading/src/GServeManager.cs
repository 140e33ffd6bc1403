using UnityEngine;
using System;

/// <summary>
/// Unity drives Awake, Update and OnDestroy on this component, and local-user callbacks arrive
/// through the implemented interface.
/// </summary>
public class GServeManager : MonoBehaviour, CNGSLocalUserDelegateInterface
{
    //Used to determine whether or not gserveManager should auto login the user.
    //Special use case in tutorial where we don't want auto login because we could insticnt proceed with the tutorial
    private static readonly int pendingLoginFlagAnonymous;
    private static readonly int pendingLoginFlagGameCenter;
    private static readonly int pendingLoginFlagFacebook;

    public static bool AlertsEnabled = false;  // Turn this on to reenable alerts that tell devs about broken things

    /// <summary>
    /// Each event is null until something subscribes, so raising one needs a null check.
    /// </summary>
    public event Action friendsLoadedNotification;
    public event Action userInfoChangedNotification;
    public event Action isLoggingInChangedNotification;
    public event Action avatarConflictNotification;
    public event Action sessionConflictNotification;
    public event Action gameCenterCanceledNotification;
    public event Action versionInvalidNotification;

    public bool ShouldIgnoreForcedUpdate { set {} }
    public bool IsUpdateAvailable { set {} }                                             //Set by the outside world to indicate there is a datapatch available for download

    private int pendingLoginFlags;
    private bool isLoggingIn;
    private bool shouldIgnoreForcedUpdate;
    private bool isUpdateAvailable;
    private GServeAnonymous gserveAnonymous;
    private GServeGameCenter gserveGameCenter;
    private GServeFacebook gserveFacebook;
    private CNGSLocalUser conflictLocalUser;
    private CNGSRemoteUser conflictRemoteUser;
    private int conflictSnType;
    private CNGSMessageQueue messageQueue;
    private GServeState state;


    //Variables for the Anonymous login flow
    private bool triedAnonymous;                       //Indicates when we have tried the anonymous login flow already
    private bool hasAnonymousFailed;                   //The anonymous login flow failed, likely due to no internet access
    private bool ignoreAnonymous;                      //Hack to indicate that we should ignore the anonymous login flow because we know something went wrong.
    //    This is set at the start of a LoginFacebook/GameCenter so we do not get errors.
    private bool hasUserChanged;                       //Indicates that the user (Given to us via receiveNotifyUserChanged) is different from what currentUser is.
    private bool isLoginSkipped;                       //Indicates that we got connection problems since last time we did login
    private int additionalLoginFlags;                   //Update this flag if we need to stop certain code from login

    private bool suppressGameCenterAutoLogin = false;

    private void Init( bool isReboot )
    {
    }

    private void Free()
    {
    }

    private void OnDestroy()
    {
    }

    private void SetState( GServeState nextState )
    {
    }

    private void Awake()
    {
    }

    private void Update()
    {
    }

    public void LoginCompleted()
    {
    }

    public void HandleApplicationPause( bool pause )
    {
    }

    public void HandleApplicationQuit()
    {
    }

    public void HandleReboot()
    {
    }

    private void HandleGeneralGserveMessage( string msg )
    {
    }

    public void CheckLoginState()
    {
    }

    public void LoginGameCenter()
    {
    }

    public void LogoutGameCenter()
    {
    }

    public void LoginFacebook()
    {
    }

    public void LogoutFacebook()
    {
    }

    public void LoginAnonymous()
    {
    }

    public void BeginResolvingAvatarConflict()
    {
    }

    public void EndResolvingAvatarConflict()
    {
    }

    public void BeginResolvingSessionConflict()
    {
    }

    public void EndResolvingSessionConflict( bool useLocal )
    {
    }

    public void UpgradePressed( object id )
    {
    }

    public void SkipUpgradePressed( object id )
    {
    }

    public void ShowUpgradeDialog( PopupsQueueManager popupManager )
    {
    }

    #region Gserve Event Handling

    /// <summary>
    /// These methods implement CNGSLocalUserDelegateInterface, so their names and parameter lists
    /// must stay exactly as that interface declares them.
    /// </summary>
    public void ReceiveNotifyUserLogin( CNGSLocalUser user, CNGSServerObject.ErrorCode socialNetworkResultCode, int snType )
    {
    }

    public void ReceiveNotifyFriendListUpdated( CNGSLocalUser user, CNGSServerObject.ErrorCode socialNetworkResultCode, int snType )
    {
    }

    public void ReceiveNotifyUserChanged( CNGSLocalUser user, CNGSRemoteUser newUser, int snType )
    {
    }

    public void ReceiveNotifyLoggedOutOfNetwork( CNGSLocalUser user, CNGSServerObject.ErrorCode socialNetworkResultCode, int snType )
    {
    }

    public void ReceiveNotifyLoggedOutOfAllNetworks( CNGSLocalUser user )
    {
    }

    public void ReceiveNotifySessionConflict( CNGSLocalUser user, CNGSRemoteUser serverVersionUser, int snType )
    {
    }

    public void ReceiveNotifySessionInvalid( CNGSLocalUser user )
    {
    }

    public void ReceiveNotifyAvatarConflict( CNGSLocalUser user, CNGSRemoteUser alternateAvatarUser, int snType )
    {
    }

    #endregion
    public void OnGameCenterCanceled()
    {
    }

    private void SetIsLoggingIn( bool isLoggingIn )
    {
    }

    /// <summary>
    /// Takes the same parameters as ReceiveNotifyTamperingDetected in CNGSUserDelegateInterface. It
    /// is static, so it cannot touch instance fields.
    /// </summary>
    private static void HandleUserTamperingDetected( CNGSUser srcUser, CNGSServerObject.ErrorCode resultStatus )
    {
    }

}
