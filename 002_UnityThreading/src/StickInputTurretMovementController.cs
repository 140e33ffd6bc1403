/*
 * Turns the parent's Euler angles from the player's sticks. The second stick's y changes the pitch
 * within fixed limits, and the first stick's x changes the z angle within turretHeadingMax of the
 * heading taken on enable. A step that would leave its range is dropped for that frame.
 */
using UnityEngine;

/// <summary>
/// StickInputTurretMovementController
/// </summary>
[AddComponentMenu("Scripts/Movement/StickInputTurretMovementController")]
public class StickInputTurretMovementController : MonoBehaviour {
    public float movementScale;

    public string inputPadName;

    protected Entity entity;
    protected StickInput stickInput;

    public float turretRotSpeed;
    public float turretPitchSpeed;
    public float turretPitchMin;
    public float turretPitchMax;
    public float turretHeadingMax;

    float startHeading = 0f;

    void Start() {
        stickInput = GameplayManager.Instance.playerStickInput;
    }

    void OnEnable() {
        Vector3 rot = transform.parent.eulerAngles;
        startHeading = rot.z;
    }

    void Update() {
        Vector3 eulers = transform.parent.eulerAngles;

        float pitch = eulers.x - ((stickInput.sticks[1].finalVector.y * turretPitchSpeed) * movementScale) * RealTime.deltaTime;
        if (pitch >= turretPitchMin && pitch <= turretPitchMax) {
            eulers.x = pitch;
        }
        
        float yaw = eulers.z - ((stickInput.sticks[0].finalVector.x * turretRotSpeed) * movementScale) * RealTime.deltaTime;
        float startHeadingMin = startHeading - turretHeadingMax;
        float startHeadingMax = startHeading + turretHeadingMax;
        // The heading window may wrap past 360 or below 0. A yaw then counts as inside when it is
        // at or above the lower edge, or at or below the upper one: a start of 350 with a max of
        // 20 gives 330..10.
        if (startHeadingMax >= 360f) {
            startHeadingMax = startHeadingMax - 360f;
            if (yaw >= startHeadingMin || yaw <= startHeadingMax) {
                eulers.z = yaw;
            }
        } else if (startHeadingMin < 0f) {
            startHeadingMin = 360f + startHeadingMin;
            if (yaw >= startHeadingMin || yaw <= startHeadingMax) {
                eulers.z = yaw % 360f;
            }
        } else {
            if (yaw <= startHeadingMax && yaw >= startHeadingMin) {
                eulers.z = yaw;
            }
        }

        transform.parent.eulerAngles = eulers;
    }
}
