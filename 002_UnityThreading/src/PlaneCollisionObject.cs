/*
 * A SimpleCollisionObject shape, used as the faces of RectCollisionObject, whose points and normal
 * are refreshed from a given rotation.
 */
using UnityEngine;
using System;

[Serializable]
public class PlaneCollisionObject : SimpleCollisionObject {

    public static readonly int NumPoints = 0;

    public Vector2 Extent { 
        set {
        } 
    }

    public void UpdatePointsAndNormal( Quaternion rotation ) {
    }

    public override void Init() {
    }

    public override void Update( GameObject owner ) {
    }
}
