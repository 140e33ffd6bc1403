using UnityEngine;
using System;

[Serializable]
public class CyliderCollisionObject : SphereCollisionObject {

    public float height;

    protected float heightScaled;

    public override void Update( GameObject owner ) {        
    }
}
