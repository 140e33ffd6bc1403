/*
 * A Facebook GServeSocialNetwork built from a GServeManager and shaped like GServeAnonymous. A
 * GServeFacebookState drives IsLoggedIn, HasNetworkId matches only the readonly networkId, and
 * OkToShowAds returns true regardless of state.
 */
using UnityEngine;
using System.Collections.Generic;

public class GServeFacebook : GServeSocialNetwork
{
    private readonly GServeManager gserveManager;
    private readonly CNGSSocialInterface socialInterface;
    private readonly int networkId;

    private GServeFacebookState state;

    /// <summary>
    /// Has no initializer, so it is null until a list is created for it; it must be allocated
    /// before any Add or Contains call.
    /// </summary>
    private List<string> usersWithEmptyPic;

    public GServeFacebook(GServeManager gserveManager)
    {
    }

    public void Destroy()
    {
    }

    public bool IsLoggedIn()
    {
        return state == GServeFacebookState.LoggedIn;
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
        return true;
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

    private void SetState( GServeFacebookState nextState )
    {
    }
}
