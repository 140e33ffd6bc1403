/*
 * A sphere collision shape whose radius is scaled, on each Update, by the x scale of its parent
 * or, failing that, its owner.
 */
using UnityEngine;
using System;

[Serializable]
public class SphereCollisionObject : SimpleCollisionObject {

    public float radius;

    protected float radiusScaled;

    public override void Update( GameObject owner ) {       
        base.Update( owner );
        radiusScaled = radius * ( parent != null ? parent : owner.transform ).localScale.x;
    }
}
