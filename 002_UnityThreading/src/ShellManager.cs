/*
 * Single-instance main menu driver built on SingletonMonoBehavior. It holds the shell cameras,
 * the two bro state machines, every ShellMenu screen, the bank, options and specials popups and a
 * PopupsQueueManager. It keeps one active menu, one active bro and a list of earlier menus for the
 * back button, along with flags for loading, transitions, invites and the multiplayer cancel
 * popup. Item and level popups have paired Enable and Disable methods alongside two bool fields.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// The main menu driver.
/// </summary>
[AddComponentMenu("")]
public class ShellManager : SingletonMonoBehavior<ShellManager> {
  /// <summary>
  /// By default numbering Main is 0, Store 1, WrapUp 2 and MultiplayerNextMission 3; SetupState
  /// takes one of these as its entry state.
  /// </summary>
  public enum InitialMenu {
    Main,
    Store,
    WrapUp,
    MultiplayerNextMission,
  }
	
	/// <summary>
	/// The 2d overlays camera
	/// </summary>
	public Camera camera2dOverlays;

	/// <summary>
	/// The 2d camera
	/// </summary>
	public Camera camera2d;

	/// <summary>
	/// The 3d camera
	/// </summary>
	public Camera camera3d;

  /// <summary>
  /// The first bro - assigned in the editor
  /// </summary>
  public StateMachine bro1 = null;

  /// <summary>
  /// The second bro - assigned in the editor
  /// </summary>
  public StateMachine bro2 = null;

  /// <summary>
  /// Private, of the same StateMachine type as the editor-assigned bro1 and bro2.
  /// </summary>
  private StateMachine activeBro;

  /// <summary>
  /// The menu info bar panel (money panel) reference
  /// </summary>
  public PlayerInfoBar menuInfoBar = null;

  /// <summary>
  /// The main menu
  /// </summary>
  public ShellMenu mainMenu = null;
  
  /// <summary>
  /// The armoryV2 menu
  /// </summary>
  public ShellMenu armoryV2Menu;

  /// <summary>
  /// The planet V2 single player menu
  /// </summary>
  public ShellMenu planetV2Menu_SP;

  /// <summary>
  /// The planet V2 cooperative menu
  /// </summary>
  public ShellMenu planetV2Menu_COOP;

  /// <summary>
  /// The wrapupV2 menu
  /// </summary>
  public ShellMenu wrapupV2Menu;
  
  /// <summary>
  /// The brotherhood menu
  /// </summary>
  public ShellMenu brotherhoodMenu;

  /// <summary>
  /// The recommendationMenu menu
  /// </summary>
  public ShellMenu recommendationMenu;

  /// <summary>
  /// The collections menu
  /// </summary>
  public ShellMenu collectionsMenu;

  /// <summary>
  /// The black market menu
  /// </summary>
  public ShellMenu blackMarketMenu;

  /// <summary>
  /// Being private, only ShellManager code can assign it; SetActiveMenu is the public member that
  /// accepts a ShellMenu.
  /// </summary>
  private ShellMenu activeMenu;

  /// <summary>
  /// The bank popup control reference
  /// </summary>
  public ControlStateController bankPopupControl;

  /// <summary>
  /// The bank popup panel reference
  /// </summary>
  public BankPopup bankPopupPanel;

  /// <summary>
  /// Both start false, as bool fields do in C#.
  /// </summary>
  private bool loaded;
  private bool inTransition;
  /// <summary>
  /// Kept apart from invitedToMultiplayer further down; both start false.
  /// </summary>
  private bool invited = false;

  private WrapupV2Menu wrapupV2;

  private RecommendationMenu recommendationControl;

  private BroListManager broListManager;

  private ProfileManager profileManager;
  private GServeManager gserveManager;
  private PlanetDataManager planetData;
  private Multiplayer multiplayer;
  private bool showingMPCancelPopup;
  /// <summary>
  /// Float countdown that starts at zero.
  /// </summary>
  private float disconnectCountdown = 0;

  /// <summary>
  /// The options popup control reference
  /// </summary>
  public ControlStateController optionsPopupControl;

  /// <summary>
  /// The options popup panel reference
  /// </summary>
  public OptionsPopup optionsPopupPanel;

  /// <summary>
  /// The specials popup control reference
  /// </summary>
  public ControlStateController specialsPopupControl;

  /// <summary>
  /// The specials popup reference
  /// </summary>
  public SpecialsPopup specialsPopupPanel;

  /// <summary>
  /// The menu background control reference
  /// </summary>
  public ControlStateController menuBackgroundControl;

  /// <summary>
  /// Gets or sets the black panel reference
  /// </summary>
  public Collider blockInputCollider;

  private bool invitedToMultiplayer = false;

  /// <summary>
  /// Has no initializer, so it is null until assigned; a List keeps menus in the order they are
  /// added.
  /// </summary>
  private List<ShellMenu> backHistory;

  /// <summary>
  /// Both default to false.
  /// </summary>
  private bool itemPopupsEnabled;
  private bool levelPopupsEnabled;

  /// <summary>
  /// The popups queue manager
  /// </summary>
  public PopupsQueueManager popupManager;

  /// <summary>
  /// Overrides the base Awake, so Unity runs this override on the ShellManager instance.
  /// </summary>
  public override void Awake() {
  }
  
  public override void OnDestroy() {
  }
  
  /// <summary>
  /// Unity calls Update every frame while the component is enabled.
  /// </summary>
  private void Update() {
  }

  /// <summary>
  /// Sets up the state of the Shell Manager, entering from title or wrapup, or initial state transition
  /// </summary>
  public void SetupState(InitialMenu menuEntryState) {
  }

  /// <summary>
  /// Takes one of the ShellMenu screens, each of which has the virtual OnEnter and OnExit hooks
  /// from its base class.
  /// </summary>
  public void SetActiveMenu(ShellMenu newActive) {
  }

  public void OnReturnToMainMenu() {
  }
  
  private void InitiateMPSession() {
  }

  /// <summary>
  /// Takes the System.Object user data that a popup callback passes back.
  /// </summary>
  private void OnCancelMPSession(System.Object userData) {
  }
  
  public void SwitchWeaponPressed() {
  }
  
  /// <summary>
  /// update the character configuration
  /// </summary>
  public void UpdateBro() {
  }

  /// <summary>
  /// Takes two transforms, of the same type as the bro1Pos and bro2Pos fields every ShellMenu
  /// carries.
  /// </summary>
  public void MoveBros(Transform bro1Pos, Transform bro2Pos) {
  }

  /// <summary>
  /// Takes one StateMachine and one target transform, while MoveBros takes two transforms.
  /// </summary>
  public void MoveBro(StateMachine bro, Transform newPos) {
  }

  /// <summary>
  /// Shows the money panel and hide center piece's idle state for hi-tec
  /// </summary>
  public void ShowMoneyPanel() {
  }

  /// <summary>
  /// Hides the money panel and show center piece's idle state for hi-tec
  /// </summary>
  public void HideMoneyPanel() {
  }

  public void RefreshMenuInfoBar() {
  }

  /// <summary>
  /// Shows the down arrow button for hi-tec
  /// </summary>
  public void ShowBackButton() {
  }

  /// <summary>
  /// Shows the planet button for hi-tec
  /// </summary>
  public void ShowMenuButton() {
  }

  /// <summary>
  /// Hides the planet button for hi-tec
  /// </summary>
  private void HideMenuButton() {
  }

  /// <summary>
  /// Shows the planet button background for hi-tec
  /// </summary>
  private void ShowBackground() {
  }

  /// <summary>
  /// Hides the planet button background for hi-tec
  /// </summary>
  private void HideBackground() {
  }

  /// <summary>
  /// Menu button pressed
  /// </summary>
  public void MenuButtonPressed() {
  }

  /// <summary>
  /// Go back to the back_history menu
  /// </summary>
  public void BackButtonPressed() {
  }

  /// <summary>
  /// Occurs when the brotherhood bro button is pressed
  /// </summary>
  public void BrotherhoodPressed() {
  }
  
  /// <summary>
  /// Occurs when the Bank button is pressed
  /// </summary>
  public void BankPressed() {
  }

  private void NoConnectionPressed(System.Object notUsed) {
  }

  /// <summary>
  /// Occurs when the Options button is pressed
  /// </summary>
  public void OptionsPressed() {
  }
  
  private void ShowSpecialsPopup() {
  }
  
  /// <summary>
  /// Occurs when the black market button is pressed
  /// </summary>
  public void BlackMarketPressed() {
  }

  /// <summary>
  /// Occurs when the armory button is pressed
  /// </summary>
  public void ArmoryV2Pressed() {
  }

  /// <summary>
  /// Occurs when the single player button is pressed
  /// </summary>
  public void PlanetV2SinglePlayerPressed() {
  }

  /// <summary>
  /// Occurs when the coopertive button is pressed
  /// </summary>
  public void PlanetV2CooperativePressed() {
  }

  /// <summary>
  /// Occurs when one of the mission buttons is pressed.
  /// </summary>
  public void MissionRecommendationPressed(int planet, int mission, PlanetGameMode gameMode) {
  }

  /// <summary>
  /// Occurs when the wrap-up screen's armory forward button is pressed.
  /// </summary>
  public void ForwardToArmoryPressed() {
  }

  /// <summary>
  /// Occurs when the wrap-up screen's brotherhood forward button is pressed.
  /// </summary>
  public void ForwardToBrotherhoodPressed() {
  }

  /// <summary>
  /// Occurs when the collections forward button is pressed.
  /// </summary>
  public void CollectionsPressed() {
  }

  /// <summary>
  /// Occurs when the more games button is pressed.
  /// </summary>
  public void MoreGamesPressed() {
  }

  /// <summary>
  /// Occurs when then wrapupV2 menu is set active
  /// </summary>
  public void WrapupV2MenuSetActive() {
  }

  /// <summary>
  /// Game quiets, back to the main menu
  /// </summary>
  private void ReturnToMainMenuPressed() {
  }

  /// <summary>
  /// Connects the new item event handler and enables item popups.  This is 
  /// Intended to be an alternative to SetActive(enable).  Some of ShellManager's 
  /// functionality component so it can't be disabled by calling SetActive
  /// </summary>
  public void EnableItemPopups() {
  }

  /// <summary>
  /// Disables the new item popups.
  /// </summary>
  public void DisableItemPopups() {
  }

  /// <summary>
  /// Connects the level up event and enables level up popups.
  /// </summary>
  public void EnableLevelPopups() {
  }

  /// <summary>
  /// Disables the level popups.
  /// </summary>
  public void DisableLevelPopups() {
  }

  /// <summary>
  /// Its ItemData and bool parameters have the same types as the item and bonus flag that
  /// ShowItemPopup takes.
  /// </summary>
  private void OnNewItem(ItemData item, bool statBonus) {
  }

  private void OnCollectionComplete(CollectionData collection) {
  }

  /// <summary>
  /// Receives the level as an int, the same type ShowLevelUpPopup takes.
  /// </summary>
  private void OnLevelUp(int level) {
  }

  /// <summary>
  /// Extract the planet and mission ID from a given string.  The expected string
  /// is in the format: "PlanetX Mission Y".
  /// </summary>
  private void ExtractPlanetAndMission(string text, out int planetId, out int missionId) {
    // C# requires both out parameters to be assigned on every return path, so both start at 0.
    planetId = 0;
    missionId = 0;
  }
}
