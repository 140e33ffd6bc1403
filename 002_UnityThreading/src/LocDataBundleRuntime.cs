/*
 * Empty MonoBehaviour component that can be attached to a GameObject.
 */
using UnityEngine;

public class LocDataBundleRuntime : MonoBehaviour
{
}
