/*
 * Groups the on-screen sticks and two banks of buttons into one input surface. Its properties read
 * the first stick's state, and its reset and listener methods fan out to the controls. Its setters
 * pass cool-down, exclusive, flash and colour changes on to the primary buttons. All three arrays
 * must be assigned, because Reset runs from Awake and iterates each of them.
 */
using UnityEngine;

/// <summary>
/// StickInput
/// </summary>
[AddComponentMenu("Scripts/Input/StickInput")]
public class StickInput : MonoBehaviour {
    /// InputEvent
    public enum InputEvent {
        /// <summary>
        /// Movement through ShootButton3 are 0..6, so EventCount is 7 and PRESS and RELEASE follow
        /// at 8 and 9.
        /// </summary>
        Movement = 0,
        Shooting,
        WeaponSwap,
        ShootButton0,
        ShootButton1,
        ShootButton2,
        ShootButton3,
        EventCount,
        /// <summary>
        /// The press and release of a pad's action button, after the count of events.
        /// </summary>
        PRESS,
        RELEASE
    }

    /// <summary>
    /// OnStateChange
    /// </summary>
    public delegate void OnStateChange(InputEvent eventType, bool isPressed, StickInput input);

    public NGStickInputControl[] sticks;
    public NGButtonInputControl[] buttonsPrimary;
    public NGButtonInputControl[] buttonsSecondary;

    /// <summary>
    /// The gun button the pad's action presses.
    /// </summary>
    public int actionButton1;

    /// <summary>
    /// Where the pad aims, as the shooting controller last set it.
    /// </summary>
    public Vector3 GlobalAimDirection { get; set; }

    /// <summary>
    /// The first stick's direction on the ground plane.
    /// </summary>
    public Vector3 GlobalDirection {
        get {
            // The stick's x becomes world x and its y becomes world z, with a height of 0: (0.6,
            // -0.8) gives (0.6, 0, -0.8). With no sticks the result is zero.
            Vector2 v = sticks.Length > 0 ? sticks[0].finalVector : Vector2.zero;
            return new Vector3(v.x, 0f, v.y);
        }
    }

    public Vector3 GlobalShootDirection {
        // Returns the stored aim direction, not a stick reading.
        get { return GlobalAimDirection; }
    }

    /// <summary>
    /// True while the first stick is held.
    /// </summary>
    public bool active {
        // Uses the first stick's isPressed, which drag and press set; keyboard and gamepad input
        // do not set it.
        get { return sticks.Length > 0 && sticks[0].isPressed; }
    }

    /// <summary>
    /// True while the first stick points somewhere.
    /// </summary>
    public bool GoingTo {
        // The comparison is exact, so any nonzero stick value, however small, counts.
        get { return GlobalDirection != Vector3.zero; }
    }

    void Awake() {
        // Runs in Awake, so every listed control must be assigned before this object wakes.
        Reset();
    }

    public void Reset() {
        // Reset clears everything. ResetShoot below leaves the secondary buttons alone, and
        // ResetMovement touches only the sticks.
        foreach (var stick in sticks) {
            stick.Reset();
        }
        foreach (var button in buttonsPrimary) {
            button.Reset();
        }
        foreach (var button in buttonsSecondary) {
            button.Reset();
        }
    }

    public void ResetShoot() {
        foreach (var stick in sticks) {
            stick.Reset();
        }
        foreach (var button in buttonsPrimary) {
            button.Reset();
        }
    }

    public void ResetMovement() {
        foreach (var stick in sticks) {
            stick.Reset();
        }
    }

    /// <summary>
    /// AddInputEventListener
    /// </summary>
    public void AddInputEventListener(OnStateChange listener) {
        // Only the first two sticks and the first four buttons of each bank get the listener;
        // later entries are skipped.
        if (sticks.Length > 0) { sticks[0].AddStateChangeListener(listener); }
        if (sticks.Length > 1) { sticks[1].AddStateChangeListener(listener); }

        if (buttonsPrimary.Length > 0) { buttonsPrimary[0].AddStateChangeListener(listener); }
        if (buttonsPrimary.Length > 1) { buttonsPrimary[1].AddStateChangeListener(listener); }
        if (buttonsPrimary.Length > 2) { buttonsPrimary[2].AddStateChangeListener(listener); }
        if (buttonsPrimary.Length > 3) { buttonsPrimary[3].AddStateChangeListener(listener); }

        if (buttonsSecondary.Length > 0) { buttonsSecondary[0].AddStateChangeListener(listener); }
        if (buttonsSecondary.Length > 1) { buttonsSecondary[1].AddStateChangeListener(listener); }
        if (buttonsSecondary.Length > 2) { buttonsSecondary[2].AddStateChangeListener(listener); }
        if (buttonsSecondary.Length > 3) { buttonsSecondary[3].AddStateChangeListener(listener); }
    }

    /// <summary>
    /// RemoveInputEventListener
    /// </summary>
    public void RemoveInputEventListener(OnStateChange listener) {
        // Mirrors AddInputEventListener slot for slot, so the listener is removed from the same
        // controls it was added to.
        if (sticks.Length > 0) { sticks[0].RemoveStateChangeListener(listener); }
        if (sticks.Length > 1) { sticks[1].RemoveStateChangeListener(listener); }

        if (buttonsPrimary.Length > 0) { buttonsPrimary[0].RemoveStateChangeListener(listener); }
        if (buttonsPrimary.Length > 1) { buttonsPrimary[1].RemoveStateChangeListener(listener); }
        if (buttonsPrimary.Length > 2) { buttonsPrimary[2].RemoveStateChangeListener(listener); }
        if (buttonsPrimary.Length > 3) { buttonsPrimary[3].RemoveStateChangeListener(listener); }

        if (buttonsSecondary.Length > 0) { buttonsSecondary[0].RemoveStateChangeListener(listener); }
        if (buttonsSecondary.Length > 1) { buttonsSecondary[1].RemoveStateChangeListener(listener); }
        if (buttonsSecondary.Length > 2) { buttonsSecondary[2].RemoveStateChangeListener(listener); }
        if (buttonsSecondary.Length > 3) { buttonsSecondary[3].RemoveStateChangeListener(listener); }
    }

    /// <summary>
    /// SetPrimaryButtonActive
    /// </summary>
    public void SetPrimaryButtonActive(int index, bool activeState) {
        // index must lie within buttonsPrimary.
        buttonsPrimary[index].gameObject.SetActive(activeState);
    }

    /// <summary>
    /// SetSecondaryButtonActive
    /// </summary>
    public void SetSecondaryButtonActive(int index, bool activeState) {
        // The same rule holds for buttonsSecondary.
        buttonsSecondary[index].gameObject.SetActive(activeState);
    }

    /// Set primary button cool down time
    /// <summary>
    /// SetPrimaryButtonCoolDown
    /// </summary>
    public void SetPrimaryButtonCoolDown(int index, float coolDown) {
        // Only indexes below the array length are applied, and the cool-down restarts from zero.
        if (index < buttonsPrimary.Length) {
            buttonsPrimary[index].CoolDownTime = coolDown;
        }
    }

    public void SetPrimaryButtonCoolDown(int index, float coolDown, float totalCoolDown) {
        if (index < buttonsPrimary.Length) {
            buttonsPrimary[index].CoolDownTime = coolDown;
            // The time goes in first, then the percentage fill that the overlay shows until Update
            // redraws it.
            buttonsPrimary[index].CoolDownTotal = totalCoolDown;
        }
    }

    /// <summary>
    /// Applies one cool-down to every primary button, including any beyond the four that the
    /// listener methods reach.
    /// </summary>
    public void SetPrimaryButtonCoolDown(float coolDown, float totalCoolDown) {
        for (int i = 0; i < buttonsPrimary.Length; i++) {
            buttonsPrimary[i].CoolDownTime = coolDown;
            buttonsPrimary[i].CoolDownTotal = totalCoolDown;
        }
    }

    public void SetButtonExclusive(float exclusiveTime) {
        for (int i = 0; i < buttonsPrimary.Length; i++) {
            buttonsPrimary[i].ExclusiveTime = exclusiveTime;
            // ExclusiveTime must come first because ExclusiveTotal divides by it; equal values
            // therefore show a full overlay.
            buttonsPrimary[i].ExclusiveTotal = exclusiveTime;
        }
    }

    public void ResetFlash() {
        // As with the listeners, only the first four primary buttons are reached.
        if (buttonsPrimary.Length > 0) { buttonsPrimary[0].ResetFlash(); }
        if (buttonsPrimary.Length > 1) { buttonsPrimary[1].ResetFlash(); }
        if (buttonsPrimary.Length > 2) { buttonsPrimary[2].ResetFlash(); }
        if (buttonsPrimary.Length > 3) { buttonsPrimary[3].ResetFlash(); }
    }

    public void SetShootColor(Color newColor) {
        // Colours the backgrounds only; the next press or release in NGButtonInputControl
        // recolours them from the palette.
        if (buttonsPrimary.Length > 0) { buttonsPrimary[0].OverrideColor = newColor; }
        if (buttonsPrimary.Length > 1) { buttonsPrimary[1].OverrideColor = newColor; }
        if (buttonsPrimary.Length > 2) { buttonsPrimary[2].OverrideColor = newColor; }
        if (buttonsPrimary.Length > 3) { buttonsPrimary[3].OverrideColor = newColor; }
    }
}
