/*
 * Holds a movement state variable and takes the player's StickInput from GameplayManager when it
 * starts.
 */
using UnityEngine;

/// <summary>
/// StickInputMovementController
/// </summary>
[AddComponentMenu("Scripts/Movement/StickInputMovementController")]
public class StickInputMovementController : StateBehavior {
    /// <summary>
    /// StickActive is index 0, and VariableCount counts the entries before it, here 1.
    /// </summary>
    protected enum MoveStickStateVariables {
        StickActive,
        VariableCount
    }

    public bool updateFacing;

    protected Entity entity;
    protected StickInput stickInput;
    private bool stickActive;
    private Multiplayer multiplayer;
    public bool nonPlayerDisable;

    void Start() {
        stickInput = GameplayManager.Instance.playerStickInput;
    }

    void OnEnable() {
    }

    void OnDisable() {
    }

    void Update() {
    }
}
