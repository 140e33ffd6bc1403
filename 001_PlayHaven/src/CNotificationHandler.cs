/*
 * Declares a handler that implements both the base delegate and the server-object delegate
 * interfaces. Its receive methods take a managed CNGSServerObject, while its virtual handle
 * methods take a raw native pointer for subclasses to override.
 */
using System;
using UnityEngine;

public class CNotificationHandler : CNGSBaseDelegateInterface, CNGSServerObjectDelegateInterface
{

	public CNotificationHandler()
	{
	}
	
	public void ReceiveNotifyObjectFinishedSendToServer(CNGSServerObject srcObject)
	{
	}
	
	public void ReceiveNotifyObjectFinishedGetFromServer(CNGSServerObject srcObject)
	{
	}

	public virtual void HandleObjectFinishedGetFromServer(System.IntPtr pServerObject)
	{
	}
	
	public virtual void HandleObjectFinishedSendToServer(System.IntPtr pServerObject)
	{
	}
}
