using UnityEngine;

/// <summary>
/// A simple collider made of upright cylinders. It tests them against the cylinders of the other
/// colliders on the layers its collisionLayerObject mask selects.
/// </summary>
public class CylinderColliderBehavior : SimpleColliderBehavior {

    public CyliderCollisionObject[] collisionObjects = new CyliderCollisionObject[ 0 ];

    public override void UpdateCollisionObjects() {
        foreach ( CyliderCollisionObject collisionObject in collisionObjects ) {
            collisionObject.Update( gameObject );
        }
    }

    /// <summary>
    /// The full bounds only frame the editor's gizmo.
    /// </summary>
    public override void UpdateFullBounds() {
    }

    public override float GetColliderHeight( int index ) {
        return collisionObjects[ index ].height;
    }

    /// <summary>
    /// Cylinders meet other colliders only; the environment is met by rect and plane objects.
    /// </summary>
    protected override bool TestEnvironmentCollision() {
        return false;
    }

    protected override bool TestObjectCollision() {
        foreach ( SimpleColliderBehavior collider in collidersToTest ) {
            CylinderColliderBehavior other = collider as CylinderColliderBehavior;
            if ( other != null && other != this && ( collisionLayerObject & ( 1 << other.objectLayer ) ) != 0 ) {
                TestAgainst( other );
            }
        }
        return collisionCount > 0;
    }

    /// <summary>
    /// Lists the first pair of active cylinders that overlap as this cycle's contact with other.
    /// </summary>
    private void TestAgainst( CylinderColliderBehavior other ) {
        other.UpdateCollisionObjects();
        foreach ( CyliderCollisionObject mine in collisionObjects ) {
            foreach ( CyliderCollisionObject theirs in other.collisionObjects ) {
                Vector3 contactPoint;
                if ( mine.active && theirs.active && collisionCount < collisionList.Length && mine.Intersects( theirs , out contactPoint ) ) {
                    SimpleCollision.CollisionInfo info = collisionList[ collisionCount++ ];
                    info.collisionDectector = this;
                    info.colliderRecipient = other;
                    info.collisionObject = mine;
                    info.collisionObjectRecipient = theirs;
                    info.gameObject = other.gameObject;
                    info.actor = other.gameObject.FindOwningComponent<Actor>();
                    info.position = other.transform.position;
                    info.contactPoint = contactPoint;
                    info.response = SimpleCollision.Response.FALL_THRU;
                    info.active = true;
                    return;
                }
            }
        }
    }

    public override void SetColliderObjectActive( int index , bool val ) {
        collisionObjects[ index ].active = val;
    }

    public override int GetColliderObjectsCount() {
        return collisionObjects.Length;
    }
}
