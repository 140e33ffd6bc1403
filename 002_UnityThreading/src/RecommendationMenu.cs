/*
 * ShellMenu screen that wires up a featured item panel, two compact weapon panels, a bro entry,
 * mastery and barrier lists, a leaderboard, a top-secret screen controller and a buy button. It
 * caches the profile, item data and bro list managers privately. SetMissionInfo takes the same
 * planet, mission and game mode types that its private fields hold.
 */
using UnityEngine;

/// <summary>
/// The recommendation menu
/// </summary>
[AddComponentMenu("")]
public class RecommendationMenu : ShellMenu {
  /// <summary>
  /// The inventory item panel prefab
  /// </summary>
  public InventoryItemPanel featuredItemPanel;

  public InventoryItemPanelMicro primaryWeaponPanel;
  public InventoryItemPanelMicro secondaryWeaponPanel;

  /// <summary>
  /// The friend bro list item prefab
  /// </summary>
  public FriendBroListItem broPanel;

  /// <summary>
  /// The reward mission mastery list
  /// </summary>
  public MissionMasteryList masteryPanel;

  /// <summary>
  /// The barriers panel
  /// </summary>
  public MissionBarriersList barriersPanel;

  public LeaderboardTable leaderboardTable;

  public ControlStateController topSecretScreen;

  public GameObject buyButton;

  private ProfileManager profileManager;
  private ItemDataManager itemDataManager;
  private BroListManager broListManager;
  private int planet;
  private int mission;
  private PlanetGameMode gameMode;

  private PlayStinger stinger;

  void Awake() {
  }
  
  /// <summary>
  /// The parameters shadow the private fields of the same names. Inside this method a bare planet,
  /// mission or gameMode means the parameter, and the field has to be reached through this.
  /// </summary>
  public void SetMissionInfo(int planet, int mission, PlanetGameMode gameMode) {
  }

  public override void OnEnter() {

  }
  
  /// <summary>
  /// Shares the System.Object parameter shape with ArmoryBuyYesPressed, ArmoryBuyNoPressed and
  /// BankPressed, so one delegate type fits all four.
  /// </summary>
  public void BuyPressed(System.Object id) {
  }

  private void ArmoryBuyYesPressed(System.Object id) {
  }
  
  private void ArmoryBuyNoPressed(System.Object id) {
  }

  private void BankPressed(System.Object id) {
  }
  
  private void ArmoryPressed() {
  }

  private void BrotherhoodPressed() {
  }

  private void PlayPressed() {
  }

  private void TopSecretPressed() {
  }
}
