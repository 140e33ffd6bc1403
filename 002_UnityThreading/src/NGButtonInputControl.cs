/*
 * An on-screen button that also answers to two keys. A press from a key, or from the OnPress and
 * OnDrop messages, raises OnStateChange, colours the background and restarts a release timer;
 * Update lets the press go after releaseTimeOut. Two optional overlays fill up over a cool-down
 * and an exclusive period set through the properties, and hide when those periods run out.
 */
using UnityEngine;

[AddComponentMenu("Scripts/Input/NGButtonInputControl")]
public class NGButtonInputControl : StickInputComponent {
    public UISprite backgroundSprite;

    public UIFilledSprite coolDownOverlay;
    public UIFilledSprite exclusiveOverlay;

    public float releaseTimeOut;

    public KeyCode primaryKey;
    public KeyCode secondaryKey;

    private float releaseTimer = 0f;

    private float coolDownTime = 0f;
    private float coolDownTimer = 0f;

    private float exclusiveTime = 0f;
    private float exclusiveTimer = 0f;

    public ControlStateController flashController = null;

    /// <summary>
    /// Colours the button's background.
    /// </summary>
    public Color OverrideColor {
        set { backgroundSprite.ColorizeSprite(value); }
    }

    public float CoolDownTime {
        set {
            // Setting a cool-down restarts it from zero. Update then fills the overlay from 0
            // toward 1 over coolDownTime seconds.
            this.coolDownTime = value;
            this.coolDownTimer = 0f;
        }
    }

    public float CoolDownTotal {
        set {
            if (coolDownOverlay) {
                coolDownOverlay.enabled = true;
            } else {
                return;
            }
            // The value is a percentage: 40 shows the overlay 0.4 full until Update redraws or
            // hides it.
            coolDownOverlay.fillAmount = value / 100;
            coolDownOverlay.ColorizeSprite(Palette.TextGrayA);
        }
    }

    public float ExclusiveTotal {
        set {
            if (exclusiveOverlay) {
                exclusiveOverlay.enabled = true;
            } else {
                return;
            }
            // Read as seconds of exclusiveTime, so ExclusiveTime must be set first. StickInput
            // sets both to the same value, which gives a full overlay.
            exclusiveOverlay.fillAmount = value / exclusiveTime;
            exclusiveOverlay.ColorizeSprite(Palette.TextGrayA);
        }
    }

    public float ExclusiveTime {
        set {
            this.exclusiveTime = value;
            this.exclusiveTimer = 0f;
        }
    }

    public override void Reset() {
        isPressed = false;
        releaseTimer = 0f;
        coolDownTimer = 0f;
        coolDownTime = 0f;
        // The cool-down ends at once, but the exclusive timers are left as they are.
        backgroundSprite.ColorizeSprite(Palette.BackgroundA);
    }

    public void ResetFlash() {
        if (flashController) {
            flashController.Reset();
        }
    }

    void Update() {
        // A press is let go releaseTimeOut after it began. Checked before the key poll at the end
        // of Update. With releaseTimeOut at zero or below, a key press set at the end of one frame
        // is released at the start of the next.
        releaseTimer += Time.deltaTime;
        if (isPressed && releaseTimer >= releaseTimeOut) {
            OnPress(false);
        }

        if (coolDownOverlay) {
            // With coolDownTime at 0 the overlay hides at once, so the division below never runs
            // with a zero divisor.
            if (coolDownTimer >= coolDownTime) {
                coolDownOverlay.enabled = false;
            } else {
                // With 2 seconds set and 0.5 elapsed, the fill is 1 - 1.5/2 = 0.25, drawn before
                // the timer advances.
                coolDownOverlay.fillAmount = 1f - ((coolDownTime - coolDownTimer) / coolDownTime);
                coolDownTimer += Time.deltaTime;
            }
        }

        if (exclusiveOverlay) {
            if (exclusiveTimer >= exclusiveTime) {
                exclusiveOverlay.enabled = false;
            } else {
                exclusiveOverlay.fillAmount = 1f - ((exclusiveTime - exclusiveTimer) / exclusiveTime);
                exclusiveTimer += Time.deltaTime;
            }
        }

        HandleKeyboardAndGamepadInput();
    }

    void OnDisable() {
        Reset();
    }

    void OnPress(bool isDown) {
        OnStateChange(isDown);
        // isPressed still holds the previous state while OnStateChange runs.
        isPressed = isDown;
        releaseTimer = 0f;

        if (backgroundSprite) {
            if (isDown) {
                backgroundSprite.ColorizeSprite(Palette.BackgroundB);
            } else {
                backgroundSprite.ColorizeSprite(Palette.BackgroundA);
            }
        }
    }

    void OnDrop(GameObject gameObj) {
        releaseTimer = 0f;
        OnPress(false);
    }

    /// <summary>
    /// HandleKeyboardAndGamepadInput
    /// </summary>
    private void HandleKeyboardAndGamepadInput() {
        if (Input.GetKeyDown(primaryKey) || Input.GetKeyDown(secondaryKey)) {
            releaseTimer = 0f;
            OnPress(true);
        }
    }
}
