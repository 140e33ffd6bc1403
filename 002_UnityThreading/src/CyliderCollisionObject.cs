using UnityEngine;
using System;

[Serializable]
public class CyliderCollisionObject : SphereCollisionObject {

    public float height;

    protected float heightScaled;

    public override void Update( GameObject owner ) {        
        base.Update( owner );
        heightScaled = height * ( parent != null ? parent : owner.transform ).localScale.y;
    }

    /// <summary>
    /// An upright cylinder stands on its position. Two overlap when their circles meet and their
    /// heights share a span; contactPoint is on this one's side facing the other.
    /// </summary>
    public bool Intersects( CyliderCollisionObject other , out Vector3 contactPoint ) {
        Vector3 offset = other.position - position;
        offset.y = 0f;
        contactPoint = position + offset.normalized * radiusScaled;
        return offset.magnitude <= radiusScaled + other.radiusScaled
            && position.y <= other.position.y + other.heightScaled && other.position.y <= position.y + heightScaled;
    }
}
