using UnityEngine;

public static class SimpleCollision {

    public static readonly float environmentSampleDistMax = 0f;
    /// <summary>
    /// Keep equal to environmentSampleDistMax squared, e.g. 0.5 gives 0.25. Comparing squared
    /// distances avoids a square root.
    /// </summary>
    public static readonly float environmentSampleDistMaxSqr = 0f; //squared distance to sample outside the environment collider
    public static readonly int environmentSampleMax = 0; //number of times to sample outside the environment collider

    public static readonly float objectSampleDistMax = 0f;
    /// <summary>
    /// Keep equal to objectSampleDistMax squared, as with the environment value above.
    /// </summary>
    public static readonly float objectSampleDistMaxSqr = 0f; //squared distance to sample outside the object collider
    public static readonly int objectSampleMax = 0;

    public static readonly int simultaneousCollisionsMax = 0;
 
    /// <summary>
    /// Reference type: copying an array entry shares the object, so use Assign to copy values into
    /// another entry.
    /// </summary>
    public class CollisionInfo {
        public SimpleColliderBehavior collisionDectector;
        public SimpleColliderBehavior colliderRecipient;
        public SimpleCollisionObject collisionObject;
        public SimpleCollisionObject collisionObjectRecipient;
        public GameObject gameObject;
        public bool active;
        public bool justOccurred; //was the collision activated this cycle

        public void Reset() { 
        }

        public void Assign( CollisionInfo info ) {
        }
    }
}
