/*
 * A MonoBehaviour declaring Unity's Start and Update callbacks, both with empty bodies.
 */
using UnityEngine;

public class TestFlurryScript : MonoBehaviour
{
    private void Start()
    {
    }

    private void Update()
    {
    }
}
