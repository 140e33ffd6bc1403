using UnityEngine;

#if UNITY_EDITOR
using UnityEditor;
using UnityThreading;
#endif

[ExecuteInEditMode]
[AddComponentMenu("Framework/Do Not Use/PrefabLink")]
public class PrefabLink : MonoBehaviour 
{
	[HideInInspector]
	public string sourcePrefabPath;
	[HideInInspector]
	public string basePrefabPath;
	[HideInInspector]
	public UnityEngine.Object[] exemptObjects;
	
	private void Start()
	{
	}
}
