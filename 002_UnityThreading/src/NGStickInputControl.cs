/*
 * A virtual stick that turns a drag, keys or a gamepad into finalVector, a direction whose length
 * the sensitivity curve shapes. OnDrag moves the knob and derives the vector from the knob's
 * position. Each Update instead reads WASD or the arrow keys when one is chosen, otherwise the
 * gamepad, and places the knob from the vector. Releasing recentres the knob and zeroes the
 * vector, and embedded buttons gate the gamepad reading.
 */
using UnityEngine;

[AddComponentMenu("Scripts/Input/NGStickInputControl")]
public class NGStickInputControl : StickInputComponent {
    public GameObject foregroundObject;
    public UISprite backgroundSprite;
    public UISprite foregroundSprite;

    public float stickActiveRadius;
    public AnimationCurve sensitivityCurve;

    /// EDGE CASE LOGIC: Not the cleanest for this to be here, but we need to flip off embedded buttons when the 
    /// stick is back at 0, 0 (will still fire even if all buttons are off at that position)
    public NGButtonInputControl[] embeddedButtons;
    private string[] gamepadAxis;
    private float touchRadius;
    private bool embeddedButtonsActive = true;

    public enum KeyboardControl {
        None,
        WASD,
        Arrows
    };
    /// <summary>
    /// None leaves the stick to drag and gamepad input.
    /// </summary>
    public KeyboardControl keyboardControl;

    public override void Reset() {
        isPressed = false;

        backgroundSprite.ColorizeSprite(Palette.BackgroundA);
        foregroundSprite.ColorizeSprite(Palette.TextWhiteA);

        // Reset restores the idle alphas as well as the colours, matching Start.
        backgroundSprite.alpha = Palette.StickBackgroundAlpha;
        foregroundSprite.alpha = Palette.StickForegroundAlpha;
    }

    void Start() {
        backgroundSprite.alpha = Palette.StickBackgroundAlpha;
        foregroundSprite.alpha = Palette.StickForegroundAlpha;

        // Any other gamepad scheme leaves gamepadAxis null.
        if (Controls.GamepadUsed == ControlSchemeGamepad.ModernJoysticks) {
            gamepadAxis = new string[] { "s1nx", "s1ny", "s2nx", "s2ny" };
        } else if (Controls.GamepadUsed == ControlSchemeGamepad.SpecialK
                       || Controls.GamepadUsed == ControlSchemeGamepad.Oculus
                       || Controls.GamepadUsed == ControlSchemeGamepad.PS4) {
            gamepadAxis = new string[] { "s1x", "s1y", "s2x", "s2y" };
        }
    }

    void Update() {
        HandleKeyboardAndGamepadInput();
    }

    void OnPress(bool isDown) {
        OnStateChange(isDown);
        // As in the button control, isPressed changes only after OnStateChange runs.
        isPressed = isDown;
        if (!isDown) {
            // A z of -2 is the same depth that OnDrag and the idle resets use.
            foregroundObject.transform.localPosition = new Vector3(0f, 0f, -2);
            finalVector = Vector2.zero;
        }
    }

    /// <summary>
    /// Moves the knob by the drag and keeps it inside stickActiveRadius by scaling along the same
    /// direction. With radius 50 and the knob dragged to (60, 80), the distance is 100, so scale is
    /// 0.5 and the knob moves to (30, 40).
    /// </summary>
    void OnDrag(Vector2 delta) {
        // The drag is added to the knob's current position, so successive deltas accumulate.
        Vector3 position = foregroundObject.transform.localPosition + new Vector3(delta.x, delta.y, 0f);
        // Vector2.Distance takes x and y only, so the -2 depth plays no part.
        touchRadius = Vector2.Distance(position, Vector2.zero);
        if (touchRadius > stickActiveRadius) {
            // Both axes are scaled by the same factor, so the direction survives and the knob
            // lands on the rim.
            float scale = stickActiveRadius / touchRadius;
            position = new Vector3(position.x * scale, position.y * scale, -2);
        } else {
            position = new Vector3(position.x, position.y, -2);
        }

        foregroundObject.transform.localPosition = position;
        // finalVector follows the clamped knob, so a drag beyond the rim still gives length 1
        // before the curve is applied.
        UpdateFinalVector();
    }

    /// <summary>
    /// HandleKeyboardAndGamepadInput
    /// </summary>
    private void HandleKeyboardAndGamepadInput() {
        if (keyboardControl == KeyboardControl.WASD) {
            // Keys are polled fresh every frame, so a drag is overwritten while a keyboard mode is
            // chosen.
            finalVector.y = 0f;
            finalVector.x = 0f;

            if (Input.GetKey(KeyCode.W)) {
                // Opposite keys cancel each other: W and S together give 0.
                finalVector.y += 1;
            }
            if (Input.GetKey(KeyCode.S)) {
                finalVector.y -= 1;
            }
            if (Input.GetKey(KeyCode.D)) {
                finalVector.x += 1;
            }
            if (Input.GetKey(KeyCode.A)) {
                finalVector.x -= 1;
            }

            if (finalVector.y != 0f || finalVector.x != 0f) {
                var pos = foregroundObject.transform.localPosition;
                // A diagonal puts the knob at (r, r), outside the radius; finalVector itself is
                // then brought back to the unit circle by NormalizeVectorAndApplyCurve.
                pos.x = stickActiveRadius * finalVector.x;
                pos.y = stickActiveRadius * finalVector.y;
                foregroundObject.transform.localPosition = pos;
            } else {
                foregroundObject.transform.localPosition = new Vector3(0f, 0f, -2);
            }

            // Returning here skips the gamepad, so the keyboard mode wins.
            NormalizeVectorAndApplyCurve();
            return;
        } else if (keyboardControl == KeyboardControl.Arrows) {
            // The same scheme as WASD, with the arrow keys.
            finalVector.y = 0f;
            finalVector.x = 0f;

            if (Input.GetKey(KeyCode.UpArrow)) {
                finalVector.y += 1;
            }
            if (Input.GetKey(KeyCode.DownArrow)) {
                finalVector.y -= 1;
            }
            if (Input.GetKey(KeyCode.RightArrow)) {
                finalVector.x += 1;
            }
            if (Input.GetKey(KeyCode.LeftArrow)) {
                finalVector.x -= 1;
            }

            if (finalVector.y != 0f || finalVector.x != 0f) {
                var pos = foregroundObject.transform.localPosition;
                pos.x = stickActiveRadius * finalVector.x;
                pos.y = stickActiveRadius * finalVector.y;
                foregroundObject.transform.localPosition = pos;
            } else {
                foregroundObject.transform.localPosition = new Vector3(0f, 0f, -2);
            }

            NormalizeVectorAndApplyCurve();
            return;
        }

        if (Controls.GamepadUsed.Any()) {
            // A controllerIndex past the known controllers leaves finalVector untouched for the
            // frame.
            if (controllerIndex >= PlatformController.Controllers.Length) { return ;}
            if (Controls.GamepadUsed == ControlSchemeGamepad.ModernJoysticks) {
                // Both branches read this controller's first two axes in the same way.
                finalVector.x = Input.GetAxis(PlatformController.Controllers[controllerIndex].Axis[0]);
                finalVector.y = Input.GetAxis(PlatformController.Controllers[controllerIndex].Axis[1]);
            } else if (Controls.GamepadUsed == ControlSchemeGamepad.SpecialK
                           || Controls.GamepadUsed == ControlSchemeGamepad.Oculus
                           || Controls.GamepadUsed == ControlSchemeGamepad.PS4) {

                finalVector.x = Input.GetAxis(PlatformController.Controllers[controllerIndex].Axis[0]);
                finalVector.y = Input.GetAxis(PlatformController.Controllers[controllerIndex].Axis[1]);
            }

            // Force correct movement when embedded buttons are in use (see EDGE CASE LOGIC note about embedded buttons)
            if (embeddedButtons != null && embeddedButtons.Length > 0) {
                bool embeddedButtonActive = false;
                for (int i = 0; i < embeddedButtons.Length; i++) {
                    // Any one pressed button is enough; the loop does not stop early.
                    if (embeddedButtons[i].isPressed) {
                        embeddedButtonActive = true;
                    }
                }
                // With embedded buttons present, the stick moves only while one of them is
                // pressed; otherwise the gamepad reading becomes zero.
                if (!embeddedButtonActive) {
                    finalVector.x = 0;
                    finalVector.y = 0;
                }
            }

            // The knob mirrors the axis values at full radius per unit, and a resting pad
            // recentres it.
            if (finalVector.y != 0f || finalVector.x != 0f) {
                var pos = foregroundObject.transform.localPosition;
                pos.x = stickActiveRadius * finalVector.x;
                pos.y = stickActiveRadius * finalVector.y;
                foregroundObject.transform.localPosition = pos;
            } else {
                foregroundObject.transform.localPosition = new Vector3(0f, 0f, -2);
            }

            NormalizeVectorAndApplyCurve();
        }
    }

    protected void UpdateFinalVector() {
        float x = foregroundObject.transform.localPosition.x;
        float y = foregroundObject.transform.localPosition.y;

        // Each axis is the knob offset divided by the radius: a radius of 50 and an x of -25 give
        // -0.5. Both sign branches compute the same value.
        if (x == 0f) {
            finalVector.x = 0f;
        } else {
            if (x > 0f) {
                finalVector.x = (x / stickActiveRadius);
            } else {
                finalVector.x = (x / stickActiveRadius);
            }
        }

        if (y == 0f) {
            finalVector.y = 0f;
        } else {
            if (y > 0f) {
                finalVector.y = (y / stickActiveRadius);
            } else {
                finalVector.y = (y / stickActiveRadius);
            }
        }

        NormalizeVectorAndApplyCurve();
    }

    /// <summary>
    /// Keeps finalVector within the unit circle, then scales its length by sensitivityCurve.
    /// </summary>
    protected void NormalizeVectorAndApplyCurve() {
        float length = finalVector.magnitude;
        // A zero vector is left as it is, which also avoids dividing by zero.
        if (length <= 0f) {
            return;
        }
        float clamped = Mathf.Min(length, 1f);
        // The direction is kept and the length becomes curve(min(length, 1)). Without a curve, a
        // vector of length 1.5 is cut to 1; a curve that maps 0.5 to 0.25 turns (0.3, 0.4) into
        // (0.15, 0.2).
        finalVector = finalVector / length * (sensitivityCurve != null ? sensitivityCurve.Evaluate(clamped) : clamped);
    }
}
