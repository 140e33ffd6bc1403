using UnityEngine;

//use CreateInstance for instances  (instances skip AWAKE so you should manually call Init()).  if you use Gameobject.AddComponent then you need to manually set instance (maybe do in AWAKE so Gameobject.GetInstance returns it)
//some MonoBehaviors need to be forced to it's Awake called (i.e. ReviveDialog) so we can instantiate these early!
public class SingletonMonoBehavior<classType> : MonoBehaviour where classType : MonoBehaviour {

    /// <summary>
    /// Uninitialized marks that no mode has been chosen yet for this classType.
    /// </summary>
    private enum InstantiationMode { 
        Uninitialized, 
        InstantiateOnAccess, 
        DoNotInstantiateOnAccess 
    };

    /// <summary>
    /// One set of these statics per classType, as with any static field of a generic class.
    /// </summary>
    protected static classType behaviorInstance;
    protected static GameObject objectInstance = null;
    protected static readonly string behaviorName;
    private static InstantiationMode instantiationMode;
    /// <summary>
    /// Flag for whether the application has already terminated.
    /// </summary>
    protected static bool appTerminated;

    private void Awake() {
       
    }

    private void OnDestroy() {        
    }

    private void OnApplicationQuit() {
        // set AFTER OnDestroy is called
    }

    protected void ResetInstance() {        
    }
}
