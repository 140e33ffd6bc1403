using UnityEngine;


/// <summary>
/// Contract for a social login backend. Login takes ignoreState, and HasNetworkId is checked
/// against an integer network type.
/// </summary>
public interface GServeSocialNetwork
{
	void Destroy();
	bool IsLoggedIn();
	bool HasNetworkId(int snType);
	int GetNetworkId();
	bool IsAssociatedWithLocalUser() { return IsLoggedIn(); }
	/// <summary>
	/// A network keeps no alias unless it says so.
	/// </summary>
	string GetAlias() { return string.Empty; }
	string GetAliasForConflict() { return GetAlias(); }
	void Login(bool ignoreState);
	void Logout();
	void ReceiveNotifyUserLogin(bool success);
	/// <summary>
	/// Logs in again when logged out; true when a login started.
	/// </summary>
	bool Relogin() {
		if ( IsLoggedIn() )
			return false;
		Login( false );
		return true;
	}
    bool OkToShowAds();
}
