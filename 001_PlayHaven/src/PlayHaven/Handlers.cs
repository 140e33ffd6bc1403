/*
 * Declares the callback signatures for PlayHaven content requests; most receive the request id so
 * a handler can match a callback to its request.
 */
using UnityEngine;

namespace PlayHaven
{ 
	public delegate void BadgeUpdateHandler(int requestId, string badge);
	public delegate void DidDisplayContentHandler (int requestId);
	public delegate void DismissHandler(int requestId, DismissType dismissType);
	public delegate void ErrorHandler(int requestId, Error error);
	public delegate void PurchasePresentedTriggerHandler(int requestId, Purchase purchase);
	public delegate void RequestCompletedHandler(int requestId);
	public delegate void RewardTriggerHandler(int requestId, Reward reward);
	/// <summary>
	/// Unlike the rest, it carries no request id or dismiss type.
	/// </summary>
	public delegate void SimpleDismissHandler();
	public delegate void SuccessHandler (int requestId);
	public delegate void WillDisplayContentHandler(int requestId);
}
