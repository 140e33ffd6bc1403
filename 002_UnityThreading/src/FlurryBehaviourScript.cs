/*
 * Keeps one persistent instance: extra copies destroy their GameObject, and the first survives
 * scene loads.
 */
using UnityEngine;
using Zenmetor.Flurry;

public class FlurryBehaviourScript : MonoBehaviour 
{
	void Awake ()
	{
		if( FindObjectsOfType( typeof( FlurryBehaviourScript ) ).Length > 1 )
		{
			Destroy( gameObject );
		}
		else
		{
			Object.DontDestroyOnLoad( gameObject );
		}
	}
	
	void OnDestroy()
	{
	}
}
