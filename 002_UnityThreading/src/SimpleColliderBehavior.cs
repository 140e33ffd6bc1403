using UnityEngine;

/// <summary>
/// Empty menu path hides this from the Add Component menu; only concrete subclasses are meant to be
/// added.
/// </summary>
[AddComponentMenu( "" )]
public abstract class SimpleColliderBehavior : StateBehavior {

    /// <summary>
    /// VariableCount is last, so it equals the number of real entries (4 here). Add new entries
    /// above it.
    /// </summary>
    protected enum SimpleColliderStateVariables {
        OnCollision = 0 ,
        OnTriggerEnter ,
        OnTriggerExit ,
        NumActiveCollisions ,
        VariableCount
    }

    public delegate void OnCollision( SimpleCollision.CollisionInfo info );
    public delegate void OnTriggerEnter( GameObject triggerObject );
    public delegate void OnTriggerExit( GameObject triggerObject );

    /// <summary>
    /// Custom accessors let outside code only subscribe or unsubscribe; raising stays inside this
    /// class.
    /// </summary>
    public event OnCollision CollisionEvent { 
        add {
        } 
        remove {            
        }
    }

    public event OnTriggerEnter TriggerEnterEvent {
        add {
        }
        remove {
        }
    }

    public event OnTriggerExit TriggerExitEvent {
        add {
        }
        remove {
        }
    }

    public bool Active { 
        set {
        } 
    }

    public bool Visible { 
        set {
        } 
    }

    public SimpleColliderManager Manager { 
        set {
        } 
    }

    /// <summary>
    /// Inspector settings; testAgainstDynamicObjectsOnly only has meaning when testAgainstObjects
    /// is set.
    /// </summary>
    public bool cullWhenOffScreen;
    public bool testAgainstEnvironment;
    public bool testAgainstObjects;
    public bool testAgainstDynamicObjectsOnly;
    public bool isTrigger;
    public bool isStatic;

    public LayerMask collisionLayerObject;
    public LayerMask collisionLayerEnvironment;

    protected ComponentManager<SimpleColliderBehavior> collidersToTest;

    /// <summary>
    /// Previous and current collision lists live side by side. collisionCount and
    /// collisionCountPrev, not the array lengths, say how many entries are in use.
    /// </summary>
    protected SimpleCollision.CollisionInfo[] collisionListPrev;
    protected SimpleCollision.CollisionInfo[] collisionList;
    protected int collisionCountPrev;
    protected int collisionCount;

    public bool triggerOnEnter;
    public bool triggerOnExit;

    protected bool activated;
    protected bool visible;
    protected Bounds bounds;
    protected SimpleColliderManager manager;

    /// <summary>
    /// Serialized but hidden from the inspector, so it is set from code.
    /// </summary>
    [HideInInspector]
    public int objectLayer;

    private OnCollision collisionHandler;
    
    private OnTriggerEnter triggerEnterHandler;

    private OnTriggerExit triggerExitHandler;

    private void Awake() {
    }

    private void Start() {
    }

    private void OnDestroy() {        
    }

    private void OnEnable() {
    }

    private void OnDisable() {
    }

    /// <summary>
    /// Collision tests only run for activated colliders; visibility also matters when
    /// cullWhenOffScreen is set.
    /// </summary>
    public void UpdateActiveState() {        
    }

    public void TestCollision() {
    }

    public void OnTriggerCollisionEnter( SimpleColliderBehavior collider ) {
    }

    public void OnTriggerCollisionExit( SimpleColliderBehavior collider ) {        
    }

    //grab all child sphere colliders and pair with child normal colliders
    public virtual void InitCollisionObjects() {
    }

    public abstract void UpdateCollisionObjects();

    public abstract void UpdateFullBounds();

    /// <summary>
    /// index runs from 0 to GetColliderObjectsCount() - 1, as in SetColliderObjectActive.
    /// </summary>
    public abstract float GetColliderHeight( int index );

    protected abstract bool TestEnvironmentCollision();
    
    protected abstract bool TestObjectCollision();

    protected void DrawBoundsGizmo() { 
    }

    public abstract void SetColliderObjectActive( int index , bool val );

    public abstract int GetColliderObjectsCount();
}
