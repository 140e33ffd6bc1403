using UnityEngine;

/// <summary>
/// Owns every SimpleColliderBehavior, split into static and dynamic lists alongside the full list.
/// </summary>
public class SimpleColliderManager : SingletonClass<SimpleColliderManager> {

    private static readonly int colliderStaticMax = 0;
    private static readonly int colliderDynamicMax = 0;

    private ComponentManager<SimpleColliderBehavior> collidersAll;
    private ComponentManager<SimpleColliderBehavior> collidersStatic;
    private ComponentManager<SimpleColliderBehavior> collidersDynamic;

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
    }

    public void UpdateColliders() {
    }

    public void VisibilityCheckForColliders() {
    }
}
