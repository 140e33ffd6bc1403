using System;
using UnityEngine;

/// <summary>
/// Plain serializable classes, so Unity shows and saves them inline in the inspector.
/// </summary>
[Serializable]
public class SampleData 
{
	public string index;
	public Texture uv;
	
	public int[] indexes;
}

//! This class is the data-driven type for a list of samples.
[Serializable]
public class SampleSubListData
{
	public string name;
	public GameObject Model;
}

[Serializable]
public class SampleListData
{
	public string name;
	public int cost;
	public float boost;
	public GameObject Model;
	public string[] siblingNames;
	public int[] countArray;
	public SampleSubListData[] skins;
	public AudioClip[] audioData;
	public SampleData sample;
}

//! A Typical list that follows the established design pattern.  This defines a fully
//! data-driven list of generic model interface strings.  This was done so that dynamic loading
//! would still work as expected.
[AddComponentMenu("")]
public class SampleList : ListInterface
{
	/// <summary>
	/// The data is edited here in the inspector. The ListAccess setter ignores any value assigned
	/// to it.
	/// </summary>
	public SampleListData[] list;
	
	public override object[] ListAccess
	{
		set
		{
		}
	}
}
