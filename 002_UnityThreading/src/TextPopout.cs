/*
 * Shows text that fades out as it grows. Each enable restarts the animation: over animationTimeSec
 * the label's alpha drops from 1 to 0 and its scale grows from 1 to 10.
 */
using UnityEngine;

/// <summary>
/// TextPopout
/// </summary>
[AddComponentMenu("Scripts/SpawnSequence/TextPopout")]
public class TextPopout : MonoBehaviour {
    public string text;
    public float animationTimeSec;
    private UILabel popoutLabel;

    private float invAnimationTimeSec;
    private float currentTimeSec;

    private void Start() {
        popoutLabel = GetComponent<UILabel>();
        popoutLabel.text = text;
        popoutLabel.alpha = 0f;
    }

    public void Init() {
        popoutLabel = GetComponent<UILabel>();
        popoutLabel.text = text;

        // An animationTimeSec of 0.5 gives a step of 2 per second, so the animation finishes after
        // half a second.
        invAnimationTimeSec = 1.0f / animationTimeSec;
        currentTimeSec = 0f;
    }

    void Update() {
        currentTimeSec = currentTimeSec + (Time.deltaTime * invAnimationTimeSec);

        popoutLabel.alpha = 1f - currentTimeSec;
        Vector3 newScale = new Vector3(1f + (currentTimeSec * 9f), 1f + (currentTimeSec * 9f), 1f + (currentTimeSec * 9f));
        transform.localScale = newScale;
    }

    void OnEnable() {
        Init();
    }

    private void OnAnimateEnd() {
        NGUITools.DestroyImmediate(gameObject);
    }
}
