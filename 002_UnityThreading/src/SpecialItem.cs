/*
 * Row component for the specials list. It holds name, alternate name, price, owned and badge
 * labels, an icon with an unknown-items atlas, a rank sprite, two currency icons and a buy button,
 * all for one ItemData. Set takes the item together with the SpecialsPopup that lists it.
 * SpecialsPopup.InfoPressed takes a SpecialItem, the same type as this row.
 */
using UnityEngine;

/// <summary>
/// Represent an item in a list in the Specials pop-up.
/// </summary>
[AddComponentMenu("Scripts/UI/SpecialItem")]
public class SpecialItem : MonoBehaviour {
  /// <summary>
  /// The name label.
  /// </summary>
  public UILabel itemNameLabel;

  /// <summary>
  /// The price label.
  /// </summary>
  public UILabel priceLabel;

  /// <summary>
  /// The items owned label.
  /// </summary>
  public UILabel badge;

  /// <summary>
  /// The item quantity label.
  /// </summary>
  public UILabel ownedLabel;

  /// <summary>
  /// The item icon.
  /// </summary>
  public UISprite itemIcon;

  /// <summary>
  /// The unknown items atlas.
  /// </summary>
  public UIAtlas unknownItemsAtlas;

  /// <summary>
  /// The Item that this specific class represents.
  /// </summary>
  public ItemData target;

  /// <summary>
  /// An alternate name label for HM
  /// </summary>
  public UILabel itemNameAltLabel;

  /// <summary>
  /// A sprite showing the item rank.
  /// </summary>
  public UISprite rankBadgeSprite;

  /// <summary>
  /// The hc currency icon.
  /// </summary>
  public GameObject hc_Icon;

  /// <summary>
  /// The sc currency icon.
  /// </summary>
  public GameObject sc_Icon;

  /// <summary>
  /// The buy button
  /// </summary>
  public GameObject buyButton;

  /// <summary>
  /// The SpecialsPopup class which created this SpecialItem.
  /// </summary>
  private SpecialsPopup parent;

  /// <summary>
  /// Private and without SerializeField, so the inspector does not set these manager references.
  /// </summary>
  private ProfileManager profileManager;

  private ItemDataManager itemDataManager;

  /// <summary>
  /// Unity calls Awake once, before any Start on this object.
  /// </summary>
  private void Awake() {
  }

  /// <summary>
  /// The bool comes from the caller for each update.
  /// </summary>
  public void UpdateItem(bool hideOwnedForAttachments) {
  }
  
  /// <summary>
  /// Set this SpecialItem to a given ItemData
  /// </summary>
  /// <param name="item">Item.</param>
  /// <param name="parent">Parent.</param>
  public void Set(ItemData item, SpecialsPopup parent) {
  }

  /// <summary>
  /// Public, so the owning popup can call it apart from UpdateItem.
  /// </summary>
  public void SetLabelText() {
  }

  /// <summary>
  /// Has the same name as SpecialsPopup.InfoPressed, which takes a row of this type.
  /// </summary>
  public void InfoPressed() {
  }
}
