using UnityEngine;

/// <summary>
/// Owns every SimpleColliderBehavior, split into static and dynamic lists alongside the full list.
/// </summary>
public class SimpleColliderManager : SingletonClass<SimpleColliderManager> {

    private static readonly int colliderStaticMax = 0;
    private static readonly int colliderDynamicMax = 0;

    private ComponentManager<SimpleColliderBehavior> collidersAll = new ComponentManager<SimpleColliderBehavior>();
    private ComponentManager<SimpleColliderBehavior> collidersStatic = new ComponentManager<SimpleColliderBehavior>();
    private ComponentManager<SimpleColliderBehavior> collidersDynamic = new ComponentManager<SimpleColliderBehavior>();

    private static readonly int colliderMax = 0;
    private static readonly float VisibilityUpdateTime = 0f;
    private static readonly int VisibilityGroupCount = 0;

    /// <summary>
    /// Visibility is checked one group at a time. visibilityGroup selects the group and
    /// VisibilityGroupCount is how many there are.
    /// </summary>
    private ComponentManager<SimpleColliderBehavior> colliderVisibilityList;
    private int visibilityGroup;
    private float visibilityUpdateTimer;

    public override void Dispose() {
    }

    /// <summary>
    /// onDestroy tells removal during destruction apart from a normal removal, such as when a
    /// collider is disabled.
    /// </summary>
    public void RemoveCollider( SimpleColliderBehavior collider , bool onDestroy ) {
        collidersAll.Remove( collider );
        collidersStatic.Remove( collider );
        collidersDynamic.Remove( collider );
    }

    /// <summary>
    /// An enabled collider joins the full list and the static or dynamic one.
    /// </summary>
    public void AddCollider( SimpleColliderBehavior collider ) {
        if ( !collidersAll.Contains( collider ) ) {
            collidersAll.Add( collider );
            ( collider.isStatic ? collidersStatic : collidersDynamic ).Add( collider );
            collider.Manager = this;
        }
    }

    /// <summary>
    /// The colliders a collider tests against: the dynamic ones only, or all.
    /// </summary>
    public ComponentManager<SimpleColliderBehavior> GetCollidersToTest( bool dynamicOnly ) {
        return dynamicOnly ? collidersDynamic : collidersAll;
    }

    /// <summary>
    /// Each frame every dynamic collider tests for contacts; static ones are only tested against.
    /// </summary>
    public void UpdateColliders() {
        foreach ( SimpleColliderBehavior collider in collidersDynamic.ToArray() ) {
            collider.TestCollision();
        }
    }

    public void VisibilityCheckForColliders() {
    }
}
