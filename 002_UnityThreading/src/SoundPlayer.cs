/*
 * A component with empty Start and Update methods, so adding it changes nothing.
 */
using FRAG;
using UnityEngine;

[AddComponentMenu("Framework/Sound/SoundPlayer")]
public class SoundPlayer : MonoBehaviour
{
    void Start()
    {
    }

    void Update()
    {
    }
}
