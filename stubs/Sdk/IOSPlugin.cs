// Plain stand-ins for the iOS plug-in: its notification manager with alert views, and the keys of
// the purchase callbacks it sends. Not the plug-in.
using System.Collections.Generic;
using UnityEngine;

public class Notification_Manager : MonoBehaviour
{
	/// <summary>
	/// A new alert of the kind, on an object of its own.
	/// </summary>
	public T CreateAlert<T>() where T : SystemAlertView
	{
		return new GameObject(typeof(T).Name).AddComponent<T>();
	}
}

public class SystemAlertView : MonoBehaviour
{
	public string message;

	public List<Component> buttons = new List<Component>();

	/// <summary>
	/// An alert comes with its dismiss button, on a button bar of its own.
	/// </summary>
	void Awake()
	{
		Transform bar = new GameObject("Buttons").transform;
		bar.parent = transform;
		Transform ok = new GameObject("OK").transform;
		ok.parent = bar;
		buttons.Add(ok);
	}
}

public static class m_iOSPlugin
{
	public const string IN_APP_PURCHASE_PARAM_TRANSACTION_STATE = "transactionState";
	public const string IN_APP_PURCHASE_PARAM_PRODUCT_ID = "productIdentifier";
	public const string IN_APP_PURCHASE_PARAM_TRANSACTION_ID = "transactionIdentifier";
	public const string IN_APP_PURCHASE_PARAM_ERROR_DESCRIPTION = "errorDescription";
	public const string IN_APP_PURCHASE_PARAM_RECEIPT = "receipt";
	public const string IN_APP_PURCHASE_PARAM_DATE = "date";
}
