using UnityEngine;

public class DeactivateTimed : MonoBehaviour
{
	public float DeactivateTimeSec = -1;
	protected float CurrentTimeSec = 0;

	// Use this for initialization
	void Start ()
	{

	}
	
	// Update is called once per frame
	void Update ()
	{
		CurrentTimeSec += Time.deltaTime;
		// A negative DeactivateTimeSec disables the timer. Zero deactivates on the first Update.
		if (DeactivateTimeSec >= 0 && CurrentTimeSec >= DeactivateTimeSec)
		{
	        Log.EnableDebug(Log.DebugLevel.ERROR, "deactivating");
			gameObject.SetActiveRecursively(false);
		}
	}
}
