/*
 * Turns a JSON callback string from the in-app purchase plugin into a transaction record: its
 * state, product id, transaction id, error, receipt and date. The public constructor hands the
 * string to ExtractData, and the private parameterless one means outside code can only build a
 * record from a callback string.
 */
using System.Collections.Generic;
using UnityEngine;

public class	CInAppPurchaseTransaction
{
	
	public enum TransactionState
	{
		TransactionStatePurchasing	= 0,
		TransactionStatePurchased		= 1,
		TransactionStateFailed			= 2,
		TransactionStateRestored		= 3
		
	}

	private string				m_Param;
	private TransactionState	m_TransactionState;
	private string				m_ProductIdentifier;
	private string				m_TransactionIdentifier;
	private string				m_ErrorDescription;
	private string				m_ReceiptDescription;
	private string				m_Date;

	public CInAppPurchaseTransaction(string param)
	{
		
		
		ExtractData(param);
		
		
	
	}
	
	private CInAppPurchaseTransaction()
	{
	
	
	}
	
	private void ExtractData( string param )
	{
		
		// Stored before parsing, so the raw text is kept even if parsing fails.
		m_Param = param;
			
		// If the parsed result is not a Dictionary<string,string>, the as-cast yields null, the
		// first lookup throws, and the catch leaves every field except m_Param at its default.
		Dictionary<string, string>	json = null;
		
		try 
		{
			// extract param JSON
			json = CJSONParser.Deserialize(param) as Dictionary<string,string>;
		
			string state = (string)json[m_iOSPlugin.IN_APP_PURCHASE_PARAM_TRANSACTION_STATE];
			
			// An unrecognised state string matches no case, so the state stays at its default,
			// TransactionStatePurchasing (0).
			switch (state) 
			{
				case "PLUGIN_IN_APP_PURCHASE_STATE_PURCHASING":
					m_TransactionState = TransactionState.TransactionStatePurchasing;
					break;
				case "PLUGIN_IN_APP_PURCHASE_STATE_PURCHASED":
					m_TransactionState = TransactionState.TransactionStatePurchased;
					break;
				case "PLUGIN_IN_APP_PURCHASE_STATE_FAILED":
					m_TransactionState = TransactionState.TransactionStateFailed;
					break;
				case "PLUGIN_IN_APP_PURCHASE_STATE_RESTORED":
					m_TransactionState = TransactionState.TransactionStateRestored;
					break;
			}

			m_ProductIdentifier 		= (string)json[m_iOSPlugin.IN_APP_PURCHASE_PARAM_PRODUCT_ID];
			
			// Transaction id and error are optional here. Product id, receipt and date are read
			// directly, so a missing key throws and the catch skips every later assignment.
			if (json.ContainsKey( m_iOSPlugin.IN_APP_PURCHASE_PARAM_TRANSACTION_ID ) == true)
			{
				m_TransactionIdentifier 	= (string)json[m_iOSPlugin.IN_APP_PURCHASE_PARAM_TRANSACTION_ID];
			}

			if (json.ContainsKey( m_iOSPlugin.IN_APP_PURCHASE_PARAM_ERROR_DESCRIPTION ) == true)
			{
				m_ErrorDescription 			= (string)json[m_iOSPlugin.IN_APP_PURCHASE_PARAM_ERROR_DESCRIPTION];
			}
			
			m_ReceiptDescription		= (string)json[m_iOSPlugin.IN_APP_PURCHASE_PARAM_RECEIPT];	
			m_Date	 					= (string)json[m_iOSPlugin.IN_APP_PURCHASE_PARAM_DATE];
			
			Debug.Log( "CInAppPurchaseTransaction::ExtractData() Received in-app purchase callback with...\n"  + 
							"_TransactionState = " + m_TransactionState + 
							"\nProductID = " + m_ProductIdentifier + 
							"\nTransactionID = " + m_TransactionIdentifier + 
							"\nError = " + m_ErrorDescription + 
							"\nReceipt = " + m_ReceiptDescription +
							"\nDate = " + m_Date);
			
		}
		catch 
		{
		
		}
			
	}
}
