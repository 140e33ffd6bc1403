/*
 * A Game Center GServeSocialNetwork built from a GServeManager. Alongside the same login state
 * pattern as the anonymous and Facebook classes, it has private handlers for the results of
 * authentication, logout, friend-data loading and profile-photo loading. Each failure handler
 * receives an error string.
 */
using UnityEngine;
using System.Collections.Generic;

public class GServeGameCenter : GServeSocialNetwork
{
    /// <summary>
    /// Static readonly, so this one name is fixed for every instance once the class is initialized.
    /// </summary>
    private static readonly string GAME_CENTER_MANAGER_NAME = "GameCenterManager";

    private readonly GServeManager gserveManager;
    private readonly CNGSSocialInterface socialInterface;
    private readonly int networkId;

    private GServeGameCenterState state;

    /// <summary>
    /// Ixtarex flowchart suggests we should not update friend list on login
    /// Friends during login makes gserve request player publicly which causes all sorts of timing issues in game
    /// </summary>
    private bool skipRetrieveFriends;
    /// <summary>
    /// OkToShowAds returns this flag, whereas the anonymous and Facebook classes always return
    /// true. As a bool field it starts out false.
    /// </summary>
    private bool isOkToShowAds;
    private bool friendsIsLoaded;

    public GServeGameCenter(GServeManager gserveManager)
    {
    }

    public void Destroy()
    {
    }

    public bool IsLoggedIn()
    {
        return state == GServeGameCenterState.LoggedIn;
    }

    public bool HasNetworkId( int snType )
    {
        return snType == networkId;
    }

    public int GetNetworkId()
    {
        return networkId;
    }

    public bool OkToShowAds()
    {
        return isOkToShowAds;
    }

    public void Login( bool ignoreState )
    {
    }

    public void Logout()
    {
    }

    public void ReceiveNotifyUserLogin( bool success )
    {
    }

    private void SetState( GServeGameCenterState nextState )
    {
    }

    private void PlayerAuthenticated()
    {
    }

    private void PlayerFailedToAuthenticate( string error )
    {
    }

    private void PlayerLoggedOut()
    {
    }

    /// <summary>
    /// Receives the loaded players as a List&lt;GameCenterPlayer&gt;; its counterpart
    /// LoadPlayerDataFailed receives an error string instead.
    /// </summary>
    private void PlayerDataLoaded( List<GameCenterPlayer> friendList )
    {
    }

    private void LoadPlayerDataFailed( string error )
    {
    }

    private void ProfilePhotoLoaded( string path )
    {
    }

    private void ProfilePhotoFailed( string error )
    {
    }
}
