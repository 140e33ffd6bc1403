/*
 * Keeps a list of override records, each naming an asset and its bundle along with three parallel
 * string lists of component, field and value.
 */
using UnityEngine;
using System.Collections.Generic;

public class AssetOverrides
{
	private class OverrideDetails
	{
		public string					assetName;
		public string					bundleName;
			
		public List<string>				componentName;
		public List<string>				fieldName;
		public List<string>				valueString;
		
		/// <summary>
		/// Names start empty and lists start allocated, so no field is null.
		/// </summary>
		public OverrideDetails()
		{
			assetName = "";
			bundleName = "";
			
			componentName = new List<string>();
			fieldName = new List<string>();
			valueString = new List<string>();
		}
	}
	private List<OverrideDetails> overrideDetails;
	
	public AssetOverrides()
	{
		overrideDetails = new List<OverrideDetails>();
	}
	
	public void LoadedOverrides(string fileContents, object assetData)
	{ 
	}
	
	public void ResetOverrides()
	{
	}
}
