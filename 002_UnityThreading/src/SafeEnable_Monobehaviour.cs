using UnityEngine;

public class SafeEnable_Monobehaviour : MonoBehaviour
{
	private bool readyToEnable = false;
	
	//! This exists rather than the opposite of the way, MonoBehaviour already functions, running the
	//! code on Awake() then running on OnEnable().  However, the construct here provides this calls
	//! OnSafeEnable().  It allows for a clear re-write of the old safeEnable code where monobehaviours
	//! were simply disabled on start.
	private void Start()
	{
		readyToEnable = true;
		
		if(enabled)
		{
			OnSafeEnable();
		}
	}
	
	//! Hijack the enabled / disable to wait for start before running.  To make this code work, override
	//! OnSafeEnable instead of running code on OnEnable.
	private void OnEnable()
	{
        // The first OnEnable runs before Start, so it is skipped here and Start makes that call
        // instead.
        if(readyToEnable)
			OnSafeEnable();
	}
	
	public virtual void OnSafeEnable()
	{
	}
}
