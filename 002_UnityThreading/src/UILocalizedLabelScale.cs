/*
 * Component that keeps a private array of UILabels and answers NGUI localization changes through
 * OnLocalize, with Awake, Start and OnEnable hooks and a start flag.
 */
using UnityEngine;

[AddComponentMenu("Scripts/UI/UILocalizedLabelScale")]
public class UILocalizedLabelScale : MonoBehaviour
{
  /// <summary>
  /// A private array that is null until filled.
  /// </summary>
  UILabel[] labelsToScale;
  
  bool mStarted;

	void Awake ()
	{
	}

  void Start ()
  {
  }

  /// <summary>
  /// For an active object, Unity calls OnEnable after Awake and before Start, and again on every
  /// re-enable.
  /// </summary>
  void OnEnable ()
  {
  }

  /// <summary>
  /// NGUI's Localization sends OnLocalize when the language changes.
  /// </summary>
  void OnLocalize (Localization loc)
  {
  }
}
