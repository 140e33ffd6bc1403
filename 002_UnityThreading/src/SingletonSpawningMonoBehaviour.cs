using UnityEngine;

//! Defines a universally spawning type of singleton. All inheriting copies of this class, will spawn
//! themselves independently in the scene.  The advantage, is that class-based information can go through
//! the inheritance chain.  This was used to create independent spawning that would wrap a system of specific
//! managers so that they were all lumped in the same way.  Because this object should only be instantiated 
//! once in the scope of the scene, it should not be forgotten to use DontDestroyOnLoad for this object, and
//! the inheriting classes.
public class SingletonSpawningMonoBehaviour<T> : MonoBehaviour where T : SingletonSpawningMonoBehaviour<T>
{
	/// <summary>
	/// A static in a generic class exists once per closed type, so each subclass T has its own
	/// instance and quitting flag.
	/// </summary>
	private static SingletonSpawningMonoBehaviour<T> uniqueInstance = null;
	
	private static bool applicationQuitting = false;

	public virtual void Awake()
	{
		// The first Awake wins. That object is renamed to its runtime type name and kept across
		// scene loads.
		if( uniqueInstance == null )
		{
            uniqueInstance = this;
			gameObject.name = this.GetType().ToString();
			DontDestroyOnLoad( this.gameObject );
		} 
		else 
		{
			// Any later copy destroys its whole GameObject, including every other component on it.
			Destroy (this.gameObject);
		}
	}
	
	//! This is a hacky way to check for the application quitting - and it's important because when an object is destroyed, it can
	//! cause Unity to re-instantiate objects. The code relies on the fact that Unity will typically call OnDestroy() for most
	//! if not all objects when the App is quitting to ensure this flag gets set.
	public void OnApplicationQuit()
	{
        applicationQuitting = true;
    }
	
    public void OnDestroy()
    {
    }
}
