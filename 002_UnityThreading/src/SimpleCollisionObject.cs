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
        } 
    }

    public bool active;
    /// <summary>
    /// Write-only, like Center. Subclasses read rayCastHit directly.
    /// </summary>
    public bool RayCastHit { 
        set {
        } 
    }

    protected bool rayCastHit;

    public virtual void Init() {
    }

    public virtual void Update( GameObject owner ) {        
    }
}
