using UnityEngine;

/// <summary>
/// A label that shows an amount of currency.
/// </summary>
public class CurrencyLabel : MonoBehaviour
{
}
