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

    static SingletonMonoBehavior() {
        behaviorName = typeof(classType).Name;
    }

    /// <summary>
    /// The one instance: the object that awoke, else one found in the scene, else a new object
    /// when classType's instantiateOnAccess marker is nonzero and the application has not quit.
    /// </summary>
    public static classType Instance {
        get {
            if (behaviorInstance == null) {
                behaviorInstance = (classType)FindObjectOfType(typeof(classType));
                if (behaviorInstance == null && !appTerminated && InstantiateOnAccess()) {
                    objectInstance = new GameObject(behaviorName);
                    behaviorInstance = objectInstance.AddComponent<classType>();
                }
                if (behaviorInstance != null)
                    objectInstance = behaviorInstance.gameObject;
            }
            return behaviorInstance;
        }
    }

    public static classType GetInstance() {
        return Instance;
    }

    private static bool InstantiateOnAccess() {
        if (instantiationMode == InstantiationMode.Uninitialized) {
            System.Reflection.FieldInfo marker = typeof(classType).GetField("instantiateOnAccess");
            bool onAccess = marker != null && marker.IsStatic && (byte)marker.GetValue(null) != 0;
            instantiationMode = onAccess ? InstantiationMode.InstantiateOnAccess : InstantiationMode.DoNotInstantiateOnAccess;
        }
        return instantiationMode == InstantiationMode.InstantiateOnAccess;
    }

    public virtual void Awake() {
        if (behaviorInstance == null) {
            behaviorInstance = this as classType;
            objectInstance = gameObject;
        }
    }

    public virtual void OnDestroy() {
        if (behaviorInstance == this) {
            behaviorInstance = null;
            objectInstance = null;
        }
    }

    private void OnApplicationQuit() {
        appTerminated = true;
    }

    protected void ResetInstance() {        
    }
}
