/*
 * Declares the player actor's events and fields, and holds nav-mesh settings shared by all
 * players: ActiveLayer, set through SetActiveLayer, and CurrentLedge, which OffMeshLinkBehavior
 * compares with "low".
 */
using UnityEngine;

public class Player : Actor {
    public delegate void OnPlayerSpawned(GameObject playerOwner);
    public delegate void OnPlayerWeaponChanged(GameObject playerOwner, int gunAttachmentCount);
    public delegate void OnPlayerLevelUp(GameObject playerOwner);

    public event OnPlayerSpawned SpawnedEvent;
    public event OnPlayerWeaponChanged WeaponChangedEvent;
    public event OnPlayerLevelUp LevelUpEvent;

    public GameObject levelUpEffect;
    public AudioObject levelUpSound;

    protected float maximumPlayerPush;
    protected GunManager gunManager;
    protected ArmorManager armorManager;
    protected GameObject levelUpInstance;
    protected string xpFormatText;
    protected int stateIndexRespawn;

    private PerformanceModification armorSpeedBonusModification;
    private ProfileManager profileManager;

    protected Celebration celebration;

    /// <summary>
    /// The nav-mesh layer players walk on, and the ledge height they take.
    /// </summary>
    public static string ActiveLayer;
    public static string CurrentLedge;

    public static void SetActiveLayer(string layer) {
        // The field is static, so the last call wins for every Player; ActivateNavMeshLayer calls
        // this on enable.
        ActiveLayer = layer;
    }
}
