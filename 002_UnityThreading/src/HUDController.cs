/*
 * The in-game HUD singleton. HUDMode chooses between Normal, Turret and Disabled; normal and
 * turret controls each have their own stick input and panel group, and a common group is shared.
 * It tracks the targeted actor, the active turret, the wave progress source, a queue of
 * collectables, multiplayer, invite, waiting and network-slow flags, general messages with a
 * countdown, and the music clip to resume. Its methods register the shown actor, swap control
 * sets, show the enter-turret button, enable or disable the HUD, and run the death, pause, quit,
 * surrender, voice chat, pickup and mission-end flows.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// In-game HUD controller.
/// </summary>
[AddComponentMenu("")]
public class HUDController : SingletonMonoBehavior<HUDController>
{
	/// <summary>
	/// HUD mode
	/// </summary>
	private enum HUDMode
	{
		Normal,
		Turret,
		Disabled
	}
	
	public Camera HUDcamera;
	public GameObject collectablePanelPrefab;
	public GameObject collectableListItemPrefab;
	public PopupsQueueManager popupsManager;
	
	private UIButton pauseButton;
	private HUDMode mode;
	private ProfileManager profileManager;
	private ItemDataManager itemDataManager;
	
	public StickInput normalControls;
	public StickInput turretControls;
	public UISprite[] auxillaryButtonSprites;
	public Transform[] auxillaryButtonTutorialArrowPos;
	
	private Actor targetedActor;
	
	public PanelGroupController normalUIGroup;
	public PanelGroupController turretUIGroup;
	public PanelGroupController commonUIGroup;
	public ControlStateController attachmentButtons;
	public UILabel waveLabel;
	
	private SpawnSequenceManager waveProgressObject;
	
	public UILabel debugHPLabel;
	
	private TurretController activeTurret;
	
	public ControlStateController playerDeathPopupPanel;
	public ControlStateController playerDeathArcadePopupPanel;
	public ControlStateController pauseMenuPanel;
	public ControlStateController confirmQuitPopup;
	
	/// <summary>
	/// The Queue is non-generic, so items come out as object and need a cast.
	/// </summary>
	private Queue collectablesQueue;
	private bool hideUI;
	private Multiplayer multiplayer;
	private bool isMultiplayerGameRunning;
	private bool invited;
	
	public UISprite voiceChatOffSprite;
	public UISprite voiceChatOnSprite;
	public UISprite voiceChatTalkingSprite;
	public PanelGroupController campaignUIGroup;
	public ArcadeScoreController arcadeScoreController;
	
	private bool updateHealthBar;
	
	public ControlStateController notificationControl;
	public UILabel networkSlowLabel;
	public UISprite networkSlowSprite;
	public UILabel generalMessageLabel;
	
	private bool waitingForPlayers;
	private bool networkSlow;
	/// <summary>
	/// A list, so several general messages can be held at once.
	/// </summary>
	private List<string> generalMessageText;
	private float generalMessageCountdown;
	private AudioClip prevMusicClip;
	
	public GameObject switchWeaponButton;
	
	private void Awake()
	{
	}
	
	private void Start()
	{
	}
	
	public void OnMissionLoadComplete()
	{
	}
	
	private void Update()
	{
	}
	
	private void OnDrawGizmos()
	{
	}
	
	private void OnInputEvent(StickInput.InputEvent eventType, bool isPressed, StickInput input)
	{
	}
	
	/// <summary>
	/// The three overloads take a plain actor, an actor plus a flag for updating the health bar, or
	/// a Player.
	/// </summary>
	public void RegisterActor(Actor actorToRegister)
	{
	}
	
	public void RegisterActor(Actor actorToRegister, bool updateHealthBar)
	{
	}
	
	public void RegisterActor(Player playerToRegister)
	{
	}
	
	public void UnregisterCurrentActor()
	{
	}
	
	public void UpdateAuxillaryButtons()
	{
	}
	
	public void OnPlayerWeaponChanged(GameObject playerOwner, int gunAttachmentCount)
	{
	}
	
	public void SetWaveProgressObject(SpawnSequenceManager obj)
	{
	}
	
	public void ActivateTurretControls(TurretController turret)
	{
	}
	
	public void ActivateNormalControls()
	{
	}
	
	public void ShowEnterTurretButton(TurretController turret)
	{
	}
	
	private void EnterTurretPressed()
	{
	}
	
	private void ExitTurretPressed()
	{
	}
	
	public void HideEnterTurretButton()
	{
	}
	
	public void DisableHUD(bool skipAnims)
	{
	}
	
	public void SetVisibility(bool visible)
	{
	}
	
	public void EnableHUD(bool skipAnims)
	{
	}
	
	public void DisplayMessage(string message)
	{
	}
	
	private void DisplayNetworkSlowMessage(string message)
	{
	}
	
	private void DismissNetworkSlowMessage()
	{
	}
	
	public void OnPlayerDeath(GameObject playerOwner)
	{
	}
	
	private void PlayerDeathYesPressed()
	{
	}
	
	private void PlayerDeathNoPressed()
	{
	}
	
	public void PlayerDeathMultiplayerRevive()
	{
	}
	
	private void OnApplicationPause(bool paused)
	{
	}
	
	public void PauseButtonPressed()
	{
	}
	
	private void PauseContinuePressed()
	{
	}
	
	public void PauseQuitPressed()
	{
	}
	
	public void SurrenderPressed()
	{
	}
	
	private void SurrenderNoPressed()
	{
	}
	
	private void QuitNoPressed()
	{
	}
	
	private void QuitYesPressed()
	{
	}
	
	private void VoiceChatButtonPressed()
	{
	}
	
	private void LoadMainMenu(bool wrapUp)
	{
	}
	
	public void ShowItemPickup(CollectableItem item, Vector3 worldPos)
	{
	}
	
	public void OnMissionWin()
	{
	}
	
	public void OnMissionSuccess()
	{
	}
	
	private void MissionEndContinuePressed()
	{
	}
	
	public void ResumeMusic()
	{
	}
}
