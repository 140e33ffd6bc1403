using UnityEngine;

public abstract class SimpleCollisionObject {
  
    /// <summary>
    /// Plain field on a non-Component class, unrelated to Component.tag.
    /// </summary>
    public bool display; //for debugging purposes,  display or hide this object
    public int tag;
  
    public Transform parent;

    public Vector3 Center { 
        set { 
            center = value;
        } 
    }

    /// <summary>
    /// center is the offset from the parent (or the owner); position is where Update last put it in
    /// the world.
    /// </summary>
    protected Vector3 center;
    protected Vector3 position;

    public bool active;
    /// <summary>
    /// Write-only, like Center. Subclasses read rayCastHit directly.
    /// </summary>
    public bool RayCastHit { 
        set {
            rayCastHit = value;
        } 
    }

    protected bool rayCastHit;

    public virtual void Init() {
    }

    public virtual void Update( GameObject owner ) {        
        position = ( parent != null ? parent : owner.transform ).TransformPoint( center );
    }
}
