/*
 * Component with one private handler, OnTapjoyPressed, and no fields.
 */
using UnityEngine;

public class TapjoyBankItem : MonoBehaviour {
  /// <summary>
  /// Private, so only Unity messages or this class can invoke it.
  /// </summary>
  private void OnTapjoyPressed() {
  }
}
