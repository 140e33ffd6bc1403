/*
 * Gives an entity an off-screen marker. Start instantiates one object per arrow and icon prefab
 * under a shared root, shows only the generic icon and colours them all. Update sets the entity's
 * indicator display type: for a destructible actor it picks a flicker index from health, and
 * StartFlashing begins a timed flash that drops back to type 0. The instances are destroyed with
 * this component, and this object is destroyed when its entity is.
 */
using UnityEngine;

[AddComponentMenu("Scripts/HUD/OffscreenObjectIndicator")]
public class OffscreenObjectIndicator : MonoBehaviour {
    static public readonly string OffscreenIndicatorRootName = "OffscreenIndicatorRoot";
    /// <summary>
    /// Shared by every indicator; each Awake looks it up by name and creates it only when it is
    /// absent.
    /// </summary>
    protected static GameObject objectsRoot = null;

    public GameObject[] arrowPrefab;
    protected GameObject[] arrowInstance = null;
    protected UIWidget[] arrowSprite = null;

    public GameObject[] iconPrefab;
    protected GameObject[] iconInstance = null;
    protected UIWidget[] iconSprite = null;

    public float screenBorderOffset;

    protected Entity entity = null;

    private bool affectedByHP;
    private float flashTimer = 0f;
    private float flashFlickerRate;

    private int activeIcon = 0;
    private int activeArrow = 0;

    void Awake() {
        var root = GameObject.Find(OffscreenIndicatorRootName);
        if (root == null) {
            root = new GameObject(OffscreenIndicatorRootName);
        }
        objectsRoot = root;

        // The indicator sits on its entity or below it. Only an actor's health drives the flicker.
        entity = gameObject.FindOwningComponent<Entity>();
        if (entity != null) {
            affectedByHP = entity is Actor;
            // Destroying the entity destroys this indicator, whose OnDestroy then removes its
            // arrows and icons.
            entity.RegisterEvent(StateMachine.Event.EntityDestroyed, OnEntityRemoved);
        }
    }

    void Start() {
        activeIcon = (int)IconType.Generic;
        activeArrow = (int)IconType.Generic;
        if (arrowPrefab != null) {
            arrowInstance = new GameObject[arrowPrefab.Length];
            arrowSprite = new UIWidget[arrowPrefab.Length];

            for (int i = 0; i < arrowPrefab.Length; i++) {
                arrowInstance[i] = GameObject.Instantiate(arrowPrefab[i]) as GameObject;
                arrowSprite[i] = arrowInstance[i].GetComponentInChildren<UIWidget>();
                arrowInstance[i].transform.parent = objectsRoot.transform;
                arrowInstance[i].SetActive(false);
                arrowSprite[i].color = Palette.TextRedA;
            }
        }

        if (iconPrefab != null) {
            iconInstance = new GameObject[iconPrefab.Length];
            iconSprite = new UIWidget[iconPrefab.Length];

            for (int i = 0; i < iconPrefab.Length; i++) {
                iconInstance[i] = GameObject.Instantiate(iconPrefab[i]) as GameObject;
                iconSprite[i] = iconInstance[i].GetComponentInChildren<UIWidget>();
                iconInstance[i].transform.parent = objectsRoot.transform;
                // Only the icon at activeIcon starts visible; all arrows start hidden.
                if (i != activeIcon) {
                    iconInstance[i].SetActive(false);
                } else {
                    iconInstance[i].SetActive(true);
                }

                iconSprite[i].color = Palette.TextWhiteA;
            }
        }
    }

    void Update() {
        if (affectedByHP && (entity != null) && (entity as Actor).Destructable) {
            // The entity must also be an EntityDataLink. Health below a quarter of the maximum,
            // such as 20 of 100, selects index 1.
            float currentHP = (entity as EntityDataLink).currentHealth;
            float maxHP = entity.entityData.Health.value;

            int hpFlickerIndex = 0;
            if (currentHP < (0.25 * maxHP)) {
                hpFlickerIndex = 1;
            }

            // The type is applied only once flashTimer exceeds flashFlickerRate, and each
            // application raises the rate by 0.35.
            if (flashTimer > flashFlickerRate) {
                entity.SetIndicatorDisplayType(hpFlickerIndex);
                flashFlickerRate += 0.35f;
            }
        }

        // flashTimer goes below zero only through the last step of the countdown, so a finished
        // flash resets the display type once.
        if (flashTimer < 0f) {
            entity.SetIndicatorDisplayType(0);
            flashTimer = 0f;
        }

        if (flashTimer > 0f) {
            // Uses unscaled time, so flashes keep running while the game's time scale is 0.
            flashTimer -= Time.unscaledDeltaTime;
        }
    }

    protected void OnEntityRemoved(GameObject entityOwner) {
        Destroy(gameObject);
    }

    void OnDestroy() {
        // The arrows and icons sit under the shared root, so they go with their indicator.
        if (arrowInstance != null) {
            foreach (GameObject arrow in arrowInstance) {
                Destroy(arrow);
            }
        }

        if (iconInstance != null) {
            foreach (GameObject icon in iconInstance) {
                Destroy(icon);
            }
        }
    }

    void OnDisable() {
    }

    public void StartFlashing(Color color, float flashTime, float flickerRate) {
        flashTimer = flashTime;
        entity.SetIndicatorDisplayType(1);
        // With a 2 s flash and a rate of 0.5 the threshold is 1.5, so for a destructible actor
        // Update applies the health index at once and then raises the threshold by 0.35 each time.
        flashFlickerRate = flashTime - flickerRate;
    }

    public void SetActiveIcon(int index) {
        // Out-of-range indexes are ignored; iconInstance must exist, which requires iconPrefab at
        // Start.
        if (index >= 0 && index < iconInstance.Length) {
            iconInstance[activeIcon].SetActive(false);
            activeIcon = index;
            iconInstance[activeIcon].SetActive(true);
        }
    }
}
