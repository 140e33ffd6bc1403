/*
 * A GServeSocialNetwork for anonymous login, built from a GServeManager. A GServeAnonymousState
 * holds the login progress, and IsLoggedIn is true only in its LoggedIn value. OkToShowAds returns
 * true whatever the state.
 */
using UnityEngine;

public class GServeAnonymous : GServeSocialNetwork
{
    private readonly GServeManager gserveManager;
    private readonly CNGSSocialInterface socialInterface;
    /// <summary>
    /// Readonly, so only the constructor can set it; HasNetworkId and GetNetworkId both read it.
    /// </summary>
    private readonly int networkId;

    private GServeAnonymousState state;

    public GServeAnonymous(GServeManager gserveManager)
    {
    }

    public void Destroy()
    {
    }

    public bool IsLoggedIn()
    {
        return state == GServeAnonymousState.LoggedIn;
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

    private void SetState( GServeAnonymousState nextState )
    {
    }
}
