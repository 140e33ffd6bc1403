/*
 * Component that presents one ItemData through a name label, an icon, an optional 3D model under a
 * transform, count and equipped labels, three rarity indicators and a power label, with a separate
 * atlas for unknown items. Set takes the item and SetCount takes a count. UpdateItem is public,
 * and Update runs every frame. A NewBadge script and the ProfileManager are cached privately.
 */
using UnityEngine;

/// <summary>
/// Displays an item in the Armory where the player can select a weapon or attachment.
/// </summary>
[AddComponentMenu("Scripts/UI/ShopItem")]
public class ShopItem : MonoBehaviour {
  /// <summary>
  /// Item name label.
  /// </summary>
  public UILabel itemNameLabel;

  /// <summary>
  /// Item icon.
  /// </summary>
  public UISprite itemIcon;

  /// <summary>
  /// 3D model transform.
  /// </summary>
  public Transform itemModelTransform;

  /// <summary>
  /// Item count label.
  /// </summary>
  public UILabel itemCountLabel;

  /// <summary>
  /// Item equipped state label.
  /// </summary>
  public UILabel equippedLabel;

  /// <summary>
  /// 2D icon indicator.
  /// </summary>
  public GameObject commonIndicator;

   /// <summary>
  /// 2D icon indicator.
  /// </summary>
  public GameObject uncommonIndicator;

  /// <summary>
  /// 2D icon indicator.
  /// </summary>
  public GameObject rareIndicator;

  /// <summary>
  /// Power level label.
  /// </summary>
  public UILabel powerLabel;

  /// <summary>
  /// Unknown items atlas.
  /// </summary>
  public UIAtlas unknownItemsAtlas;

  /// <summary>
  /// The item to be shown.
  /// </summary>
  public ItemData target;

  // Local members.
  private GameObject itemModelInstance;
  /// <summary>
  /// These fields are private and have no SerializeField attribute, so the inspector never sets
  /// them and the component has to obtain them itself.
  /// </summary>
  private NewBadge newBadgeScript;
  private ProfileManager profileManager;
  
  
  /// <summary>
  /// Unity calls Awake before Start on the same object.
  /// </summary>
  private void Awake() {
  }

  private void Start() {
  }
  
  public void UpdateItem() {
  }
  
  /// <summary>
  /// Unity calls Update every frame while the component is enabled.
  /// </summary>
  private void Update() {
  }

  /// <summary>
  /// Set the spinner with an item and create the model.
  /// </summary>
  /// <param name="item"></param>
  public void Set(ItemData item) {
  }

  /// <summary>
  /// Sets the count label immediately.
  /// </summary>
  /// <param name="count">Item count.</param>
  public void SetCount(int count) {
  }
}
