/*
 * Receives the CNGSUserDelegateInterface callbacks: one each when a user's summary, public or
 * private data has finished loading, and one when tampering is detected. Each callback gets the
 * user and a CNGSServerObject error code. TESTGServer keeps an instance of this class as
 * testNotifier.
 */
using UnityEngine;

public class FriendNotifier:CNGSUserDelegateInterface
{
	//-------------------------------------------------------------------------
	public void ReceiveNotifySummaryDataLoadedFromServer( CNGSUser srcObject, CNGSServerObject.ErrorCode error )
	{
	}
	//-------------------------------------------------------------------------
	public void ReceiveNotifyPublicDataLoadedFromServer( CNGSUser srcObject, CNGSServerObject.ErrorCode error )
	{	
	}
	//-------------------------------------------------------------------------
	public void ReceiveNotifyPrivateDataLoadedFromServer( CNGSUser srcObject, CNGSServerObject.ErrorCode error )
	{		
	}
    //-------------------------------------------------------------------------
	public void ReceiveNotifyTamperingDetected( CNGSUser srcUser, CNGSServerObject.ErrorCode resultStatus )
    {		
	}
}
