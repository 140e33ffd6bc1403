/*
 * A component with an empty OnGUI; the blank menu path keeps it out of the Add Component menu.
 */
using UnityEngine;
using LoadingType = Loader.LoadingType;
using LoadAssetInfo = Loader.LoadAssetInfo;

[AddComponentMenu("")]
public class DebugSceneScript : MonoBehaviour
{
    void OnGUI()
    {
    }
}
