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
	bool IsAssociatedWithLocalUser();
	string GetAlias();
	string GetAliasForConflict();
	void Login(bool ignoreState);
	void Logout();
	void ReceiveNotifyUserLogin(bool success);
	bool Relogin();
    bool OkToShowAds();
}
