/*
 * A box collision shape made of PlaneCollisionObject faces, reached by index through the indexer.
 * A per-face flag chooses which sides are checked, and a helper transforms a point in place.
 */
using UnityEngine;
using System;

[Serializable]
public class RectCollisionObject : SimpleCollisionObject {

    public bool[] activeFaceChecks; //which sides to check against
    public static readonly int NumFaces = 0;

    public PlaneCollisionObject this[ int index] { get { return rectFaces[ index ]; } }

    [HideInInspector]
    public PlaneCollisionObject[] rectFaces;

    protected bool disableContainmentCheck;

    public void TransformPoint( ref Vector3 point ) { 
    }
    
    public override void Init() {        
    }
    
    public override void Update( GameObject owner ) {
    }
}
