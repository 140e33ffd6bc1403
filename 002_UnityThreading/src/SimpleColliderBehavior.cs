/*
 * Base component for the game's own collision system. SimpleColliderManager.UpdateColliders calls
 * TestCollision on dynamic colliders, and subclasses supply the shapes, the environment and object
 * tests, and per-shape activation. Each cycle's contacts are matched against the previous cycle's
 * by the other collider, so every contact is reported as START, CONTINUE or END. Trigger contacts
 * go to the trigger's enter and exit handlers; other contacts go to CollisionEvent and upward
 * messages. OnEnable registers the collider with the manager and OnDisable removes it, while
 * Active, Visible and cullWhenOffScreen decide which shapes are live.
 */
using UnityEngine;

[AddComponentMenu( "" )]
public abstract class SimpleColliderBehavior : StateBehavior {

    /// <summary>
    /// VariableCount comes last and so equals the number of variables before it, here 4.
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
    /// The accessors wrap private delegates so that ReportCollision and the trigger methods can
    /// invoke them directly and skip the call when nothing is subscribed.
    /// </summary>
    public event OnCollision CollisionEvent { 
        add {
            collisionHandler += value;
        } 
        remove {            
            collisionHandler -= value;
        }
    }

    public event OnTriggerEnter TriggerEnterEvent {
        add {
            triggerEnterHandler += value;
        }
        remove {
            triggerEnterHandler -= value;
        }
    }

    public event OnTriggerExit TriggerExitEvent {
        add {
            triggerExitHandler += value;
        }
        remove {
            triggerExitHandler -= value;
        }
    }

    /// <summary>
    /// Each change recomputes the live state of every shape, because that state depends on both
    /// activated and visible.
    /// </summary>
    public bool Active { 
        set {
            activated = value;
            UpdateActiveState();
        } 
    }

    public bool Visible { 
        set {
            visible = value;
            UpdateActiveState();
        } 
    }

    /// <summary>
    /// Assigned by SimpleColliderManager.AddCollider when the collider registers; RemoveCollider
    /// and GetCollidersToTest are called through this reference.
    /// </summary>
    public SimpleColliderManager Manager { 
        set {
            manager = value;
        } 
    }

    public bool cullWhenOffScreen;
    public bool testAgainstEnvironment;
    public bool testAgainstObjects;
    public bool testAgainstDynamicObjectsOnly;
    public bool isTrigger;
    public bool isStatic;

    public LayerMask collisionLayerObject;
    public LayerMask collisionLayerEnvironment;

    /// <summary>
    /// Refetched on every TestCollision that tests objects, so it follows the manager's current
    /// lists.
    /// </summary>
    protected ComponentManager<SimpleColliderBehavior> collidersToTest;

    /// <summary>
    /// Double buffer: one array holds this cycle's contacts and the other holds last cycle's, and
    /// the two swap at the start of each test.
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

    [HideInInspector]
    public int objectLayer;

    private OnCollision collisionHandler;
    
    private OnTriggerEnter triggerEnterHandler;

    private OnTriggerExit triggerExitHandler;

    private void Awake() {
        // The layer is cached as it is at Awake; a layer changed afterwards is not seen here.
        objectLayer = gameObject.layer;
        // Starts visible so a collider is not culled before any visibility check has run.
        visible = true;
        // Both buffers have simultaneousCollisionsMax slots, and each slot is filled once here so
        // swapping and refilling them later allocates nothing.
        collisionList = new SimpleCollision.CollisionInfo[ SimpleCollision.simultaneousCollisionsMax ];
        collisionListPrev = new SimpleCollision.CollisionInfo[ SimpleCollision.simultaneousCollisionsMax ];
        for ( int i = 0 ; i < collisionList.Length ; i++ ) {
            collisionList[ i ] = new SimpleCollision.CollisionInfo();
            collisionListPrev[ i ] = new SimpleCollision.CollisionInfo();
        }
    }

    private void Start() {
    }

    private void OnDestroy() {        
        // The manager is null when the collider was never enabled, so there is nothing to
        // unregister.
        if ( manager != null ) {
            manager.RemoveCollider( this , true );
        }
    }

    private void OnEnable() {
        // AddCollider ignores a collider that is already listed, so enabling again does not
        // duplicate it; it also sets manager, which OnDisable relies on.
        SimpleColliderManager.Instance.AddCollider( this );
        Active = true;
    }

    private void OnDisable() {
        // Shapes are switched off first, and then the collider leaves every manager list with
        // onDestroy false.
        Active = false;
        manager.RemoveCollider( this , false );
    }

    public void UpdateActiveState() {        
        for ( int i = 0 ; i < GetColliderObjectsCount() ; i++ ) {
            // A shape is live only when active and either visible or not culled. For example,
            // activated true and visible false gives false when cullWhenOffScreen is true, and
            // true when it is false.
            SetColliderObjectActive( i , activated && ( visible || !cullWhenOffScreen ) );
        }
    }

    /// <summary>
    /// Finds this cycle's contacts and reports each one as it starts, continues or ends: a contact
    /// with a trigger raises that trigger's enter and exit, any other raises CollisionEvent and, as
    /// it starts, the OnSimpleCollision message.
    /// </summary>
    public void TestCollision() {
        // Swap the buffers so last cycle's contacts become the previous list and the old previous
        // array is reused; the count resets so the tests refill from slot 0.
        SimpleCollision.CollisionInfo[] list = collisionListPrev;
        collisionListPrev = collisionList;
        collisionList = list;
        collisionCountPrev = collisionCount;
        collisionCount = 0;

        // Shapes are positioned for this cycle before any test reads them.
        UpdateCollisionObjects();
        if ( testAgainstEnvironment ) {
            TestEnvironmentCollision();
        }
        if ( testAgainstObjects ) {
            // Either the dynamic colliders only or all of them, as chosen by
            // testAgainstDynamicObjectsOnly.
            collidersToTest = manager.GetCollidersToTest( testAgainstDynamicObjectsOnly );
            TestObjectCollision();
        }

        // A contact is new when its other collider was not in last cycle's list. For example, if
        // the previous list held A and B and this one holds B and C, then C is reported as START,
        // B as CONTINUE, and A (from the loop below) as END.
        for ( int i = 0 ; i < collisionCount ; i++ ) {
            collisionList[ i ].justOccurred = !IsListed( collisionListPrev , collisionCountPrev , collisionList[ i ].colliderRecipient );
            collisionList[ i ].stage = collisionList[ i ].justOccurred ? SimpleCollision.Stage.START : SimpleCollision.Stage.CONTINUE;
            ReportCollision( collisionList[ i ] );
        }
        for ( int i = 0 ; i < collisionCountPrev ; i++ ) {
            if ( !IsListed( collisionList , collisionCount , collisionListPrev[ i ].colliderRecipient ) ) {
                // An ended contact is reported from the previous buffer's entry, cleared of active
                // and justOccurred, and that entry is overwritten in a later cycle.
                collisionListPrev[ i ].active = collisionListPrev[ i ].justOccurred = false;
                collisionListPrev[ i ].stage = SimpleCollision.Stage.END;
                ReportCollision( collisionListPrev[ i ] );
            }
        }
    }

    /// <summary>
    /// A linear scan that matches by the other collider only, so two contacts with the same
    /// collider are treated as one when deciding start and end.
    /// </summary>
    private static bool IsListed( SimpleCollision.CollisionInfo[] list , int count , SimpleColliderBehavior collider ) {
        for ( int i = 0 ; i < count ; i++ ) {
            if ( list[ i ].colliderRecipient == collider ) {
                return true;
            }
        }
        return false;
    }

    private void ReportCollision( SimpleCollision.CollisionInfo info ) {
        SimpleColliderBehavior other = info.colliderRecipient;
        // The other collider's trigger takes precedence over this one's. When neither collider is
        // a trigger, the contact is treated as a plain collision.
        SimpleColliderBehavior trigger = other.isTrigger ? other : ( isTrigger ? this : null );
        if ( trigger == null ) {
            if ( collisionHandler != null ) {
                collisionHandler( info );
            }
            if ( info.justOccurred ) {
                // The upward message is sent only when a contact starts; continuing and ending
                // contacts reach only CollisionEvent subscribers. No receiver is required.
                gameObject.SendMessageUpwards( "OnSimpleCollision" , info , SendMessageOptions.DontRequireReceiver );
            }
        } else if ( info.stage == SimpleCollision.Stage.START ) {
            // Triggers react only to START and END; CONTINUE contacts pass silently. The argument
            // is always the collider on the non-trigger side.
            trigger.OnTriggerCollisionEnter( trigger == this ? other : this );
        } else if ( info.stage == SimpleCollision.Stage.END ) {
            trigger.OnTriggerCollisionExit( trigger == this ? other : this );
        }
    }

    /// <summary>
    /// The collider has entered this trigger: TriggerEnterEvent and the OnSimpleCollisionEnter
    /// message carry its object.
    /// </summary>
    public void OnTriggerCollisionEnter( SimpleColliderBehavior collider ) {
        if ( triggerEnterHandler != null ) {
            triggerEnterHandler( collider.gameObject );
        }
        gameObject.SendMessageUpwards( "OnSimpleCollisionEnter" , collider.gameObject , SendMessageOptions.DontRequireReceiver );
    }

    /// <summary>
    /// Mirrors the enter path: TriggerExitEvent and then the OnSimpleCollisionExit message, both
    /// carrying the other object.
    /// </summary>
    public void OnTriggerCollisionExit( SimpleColliderBehavior collider ) {        
        if ( triggerExitHandler != null ) {
            triggerExitHandler( collider.gameObject );
        }
        gameObject.SendMessageUpwards( "OnSimpleCollisionExit" , collider.gameObject , SendMessageOptions.DontRequireReceiver );
    }

    //grab all child sphere colliders and pair with child normal colliders
    public virtual void InitCollisionObjects() {
    }

    /// <summary>
    /// Called before the tests on every cycle to bring shape positions up to date.
    /// </summary>
    public abstract void UpdateCollisionObjects();

    public abstract void UpdateFullBounds();

    public abstract float GetColliderHeight( int index );

    /// <summary>
    /// The environment and object tests must append contacts to collisionList and advance
    /// collisionCount, staying within simultaneousCollisionsMax slots. TestCollision reads only the
    /// entries below that count, and it does not use the returned bool.
    /// </summary>
    protected abstract bool TestEnvironmentCollision();
    
    protected abstract bool TestObjectCollision();

    protected void DrawBoundsGizmo() { 
    }

    /// <summary>
    /// Together with GetColliderObjectsCount, this is how UpdateActiveState switches each shape on
    /// or off.
    /// </summary>
    public abstract void SetColliderObjectActive( int index , bool val );

    public abstract int GetColliderObjectsCount();
}
