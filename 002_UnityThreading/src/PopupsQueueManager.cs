/*
 * Unity component that holds one prefab reference per popup kind, a parent transform and a layer
 * name for placing popups, and a first-in, first-out queue of ControlStateController popups with a
 * flag for whether one is marked active. The show methods take the item, collection or level data
 * along with the yes, no or close callbacks a popup reports back through, and ShowPopup accepts a
 * controller that is already built.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

[AddComponentMenu("Scripts/UI/PopupsQueueManager")]
public class PopupsQueueManager : MonoBehaviour {
  public GameObject yesNoPopupPrefab;
  public GameObject okPopupPrefab;
  public GameObject okCancelPopupPrefab;
  public GameObject cancelPopupPrefab;
  public GameObject dismissPopupPrefab;
  public GameObject levelUpPopupPrefab;
  public GameObject itemBuyPopupPrefab;
  public GameObject beginnersPackPopupPrefab;
  public GameObject earnedItemPopupPrefab;
  public GameObject shopItemPrefab;
  public GameObject specialItemPopupPrefab;
  public GameObject surrenderPopupPrefab;
  public GameObject surrenderArcadePopupPrefab;
  public GameObject collectionCompletePopupPrefab;
  public Transform popupsParent;
  public string popupsLayer;
  
  /// <summary>
  /// Queue&lt;T&gt; is first in, first out, so controllers leave in the order they were added. It
  /// has no initializer, so it is null until assigned.
  /// </summary>
  private Queue<ControlStateController> popupsQueue;
  /// <summary>
  /// Starts false, so no popup is marked active when the component is created.
  /// </summary>
  private bool popupActive = false;
  
  
  /// <summary>
  /// Unity calls Update once per frame while the component is enabled.
  /// </summary>
  private void Update() {
  }
  
  public void ShowPopup(ControlStateController popup) {
  }

  /// <summary>
  /// Generic popups waiting to be shown, first in, first out.
  /// </summary>
  public static Queue<GenericPopupItemData> pendingPopups = new Queue<GenericPopupItemData>();

  /// <summary>
  /// Queues a generic popup, with the screens to go back to before and after it.
  /// </summary>
  public static void DisplayPopup(GenericPopupItemData popup, string previousGUI, string returnGUI) {
    pendingPopups.Enqueue(popup);
  }
  
  public void DismissCancelPopup() {
  }
  
  public void DismissYesNoPopup(bool yes) {
  }
  
  /// <summary>
  /// Both callbacks use the YesNoPopup delegate types, and the bool marks the bonus case for the
  /// item.
  /// </summary>
  public void ShowItemPopup(ItemData item, bool bonus, YesNoPopup.OnYesPressed yesEvent,
    YesNoPopup.OnNoPressed noEvent) {
  }

  public void ShowInfoPopup(ItemData item, bool bonus, YesNoPopup.OnYesPressed yesEvent,
    YesNoPopup.OnNoPressed noEvent) {
  }
  
  public void ShowItemBuyPopup(ItemData item, YesNoPopup.OnYesPressed yesEvent, YesNoPopup.OnNoPressed noEvent) {
  }

  public void StartFoundItemPopup(ItemData found) {
  }
  
  /// <summary>
  /// Unlike the item popups, the no callback here is a System.Action that takes one object.
  /// </summary>
  public void ShowCollectionPopup(CollectionData collection, System.Action<System.Object> noEvent) {
  }
  
  /// <summary>
  /// closeEvent is a parameterless System.Action.
  /// </summary>
  public void ShowLevelUpPopup(int level, System.Action closeEvent) {
  }

  public void ShowBeginnersPackPopup() {
  }

  /// <summary>
  /// Takes Unity's numeric layer index, while popupsLayer holds a layer name.
  /// </summary>
  private void SetLayer(Transform t, int layer) {
  }

  public void ShowSurrenderPopup() {
  }

  public void DismissSurrenderPopup() {
  }
}
