/*
 * On each enable, passes layer to Player.SetActiveLayer, Enemy.SetActiveLayer, or both, as the
 * player and enemy flags choose.
 */
using UnityEngine;

[AddComponentMenu("Scripts/SpawnSequence/ActivateNavMeshLayer")]
public class ActivateNavMeshLayer : MonoBehaviour {
    public string layer;
    public bool player = false;
    public bool enemy = false;

    void OnEnable() {
        if (player) {
            Player.SetActiveLayer(layer);
        }
        if (enemy) {
            Enemy.SetActiveLayer(layer);
        }
    }
}
