/*
 * Xunit tests for the debug overlay, the application start and quit handling, text popouts and
 * off-screen indicators, each run against the simulated engine in EngineHost. Every test builds
 * its objects through Scene.Place or new GameObjects and then advances time with Step or Run, so
 * updates and OnGUI run before the asserts. The constructor resets the engine and the static
 * DebugMenu flags. Several tests read or write private static fields by reflection to set up a
 * starting state or to see what Init decided.
 */
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

public class DebugHudTests
{
	/// <summary>
	/// Static state outlives a test instance, so each test starts from a reset engine with the
	/// overlay visible and unfolded.
	/// </summary>
	public DebugHudTests()
	{
		EngineHost.Reset();
		DebugMenu.hideUI = false;
		DebugMenu.foldMenu = false;
	}

	// ---- ApplicationUtilities ----

	static void SetStatic(string name, object value)
	{
		// Writes a private static field by name through reflection. A misspelled name makes
		// GetField return null, and the SetValue call then throws NullReferenceException.
		typeof(ApplicationUtilities).GetField(name, System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic).SetValue(null, value);
	}

	static string[] SavedDisplayFiles()
	{
		// Saved display settings are the files with this extension under persistentDataPath. The
		// quit test deletes them first so that exactly one new file can be expected.
		return Directory.GetFiles(Application.persistentDataPath, "*.savedisplaysettings");
	}

	static bool InitChangesWindowStyle()
	{
		// The flag is cleared before Init so that reading it afterwards shows whether this Init
		// call alone changed the window style.
		SetStatic("windowStyleChanged", false);
		Scene.Place<ApplicationUtilities>("App").Init();
		return (bool)Scene.Field(typeof(ApplicationUtilities), "windowStyleChanged");
	}

	[Fact]
	public void InitPutsAMacOnQualityFourInAWindowAndOthersFullScreen()
	{
		EngineHost.Platform = RuntimePlatform.OSXPlayer;
		Screen.fullScreen = true;
		ApplicationUtilities app = Scene.Place<ApplicationUtilities>("App");
		app.Init();
		// A Mac player is expected to end up on quality level 4 and windowed, even though
		// fullScreen was true beforehand.
		Assert.Equal(4, QualitySettings.GetQualityLevel());
		Assert.False(Screen.fullScreen);

		EngineHost.Platform = RuntimePlatform.LinuxPlayer;
		// The same component is initialised again on Linux, where it is expected to switch back to
		// full screen.
		app.Init();
		Assert.True(Screen.fullScreen);
	}

	[Fact]
	public void QuitSavesTheDisplaySettingsThatALaterInitReadsBack()
	{
		// Stale files from earlier runs would make Assert.Single fail below.
		foreach (string file in SavedDisplayFiles())
			File.Delete(file);
		EngineHost.Platform = RuntimePlatform.WindowsPlayer;
		// As started with -fullscreen.
		SetStatic("fullscreenRequested", true);
		// Both flags together make the first Init change the window style, which gives Quit
		// something to save.
		SetStatic("useFullscreenWindow", true);

		Assert.True(InitChangesWindowStyle());
		EngineHost.Quit();
		Assert.True(ApplicationUtilities.HasShutdown);
		// The saved file is sized as one bool and two ints, which is 1 + 2 * 4 = 9 bytes.
		Assert.Equal(sizeof(bool) + 2 * sizeof(int), new FileInfo(Assert.Single(SavedDisplayFiles())).Length);

		// With the settings read back from the file, Init finds nothing to change. A full-screen
		// 1920x1080 resolution set afterwards makes it change the style again.
		Assert.False(InitChangesWindowStyle());
		Screen.SetResolution(1920, 1080, true);
		Assert.True(InitChangesWindowStyle());
	}

	[Fact]
	public void TheOfflineAlertHidesItsButtonsAndStaysOnInAPlayer()
	{
		ApplicationUtilities.ShowInternetErrorAlert();
		SystemAlertView alert = (SystemAlertView)Object.FindObjectOfType(typeof(SystemAlertView));
		Assert.StartsWith("You are currently not connected", alert.message);
		// The alert's only button is expected to sit under a deactivated parent, so the user
		// cannot dismiss it.
		Assert.False(Assert.Single(alert.buttons).transform.parent.gameObject.activeSelf);

		ApplicationUtilities.ShowConnectionErrors = true;
		Assert.True(ApplicationUtilities.ConnectionAlertIsShown);
		ApplicationUtilities.ShowConnectionErrors = false;
		// Turning ShowConnectionErrors back off in a player leaves the alert showing.
		Assert.True(ApplicationUtilities.ConnectionAlertIsShown);
	}

	// ---- DebugMenu ----

	[Fact]
	public void TheOverlayShowsFramesPerSecondMeshesTexturesAndHeapUnlessTheUIIsHidden()
	{
		Scene.Place<DebugMenu>("Debug", d => d.displayFPS = true);
		// One second of 1/60 s frames makes the counter read exactly 60.00. The regex allows the
		// heap figures in bytes or in K, M or G units, optionally with two decimals.
		EngineHost.Run(1.0f, 1.0f / 60.0f);
		Assert.Matches(@"^FPS: 60\.00\nMesh: \d+\nTexture: \d+\nAllocated Heap: \d+(\.\d\d)? [KMG]?B\nUnused Reserved: \d+(\.\d\d)? [KMG]?B$", Assert.Single(EngineHost.GuiLabels));

		DebugMenu.hideUI = true;
		// With hideUI set, the next frame draws no labels at all.
		EngineHost.Step(1.0f / 60.0f);
		Assert.Empty(EngineHost.GuiLabels);
	}

	[Fact]
	public void EraseProfileResetsTheProfileOnceTheHudHasItsCameraAndQueuesTheConfirmation()
	{
		InGameGUI hud = Scene.Place<InGameGUI>("HUD");
		MainMenu menu = Scene.Place<MainMenu>("MainMenu");
		Scene.Place<DebugMenu>("Debug", d => d.displaySessionInfo = true);
		StorageManager.Instance.permProfile["xp"] = 120;
		CaravanManager.Instance.newPlayer = false;
		// The queue may already hold popups, so the count is taken first and the new popup is read
		// at that offset.
		int queued = PopupsQueueManager.pendingPopups.Count;

		EngineHost.Click("Erase Profile");
		EngineHost.Step(0.02f);
		// Without a HUD camera the click does nothing, so the profile still holds "xp".
		Assert.NotEmpty(StorageManager.Instance.permProfile);

		hud.hudCamera = new GameObject("HudCamera").AddComponent<Camera>();
		EngineHost.Click("Erase Profile");
		EngineHost.Step(0.02f);
		// Once the camera exists the same click clears the profile, marks the player as new,
		// cancels the main menu's after-load action, hides the cursor and queues a yes/no
		// confirmation tied to ResetProfileCallback with id -1.
		Assert.Empty(StorageManager.Instance.permProfile);
		Assert.True(CaravanManager.Instance.newPlayer);
		Assert.False(menu.executeAfterLoadComplete);
		Assert.False(Cursor.visible);
		GenericPopupItemData popup = PopupsQueueManager.pendingPopups.ToArray()[queued];
		Assert.Equal("Are you sure you want to erase?", popup.message);
		Assert.Equal(GenericPopupTemplate.PopUpType.NormalYN, popup.popUpType);
		Assert.Equal(new GenericPopupCallback.Callback(GenericPopupCallbacks.ResetProfileCallback), popup.callback.callback);
		Assert.Equal(-1, popup.callback.id);
	}

	[Fact]
	public void WaveAndMissionClocksShowHoursMinutesAndSeconds()
	{
		WaveManager waves = Scene.Place<WaveManager>("Waves", w => w.waveDuration = 3725.5f);
		Scene.Place<GameEvent>("Mission", e => e.totalTime = 125.0f);
		Scene.Place<DebugMenu>("Debug", d => { d.displayWaveTime = true; d.displayMissionTime = true; });
		EngineHost.Step(0.5f);
		// Fields are not zero-padded: 3725 seconds read 1:2:5 and 125 seconds read 0:2:5. The
		// mission clock keeps a zero hour field.
		Assert.Equal(new List<string> { "Wave Time Remaining 1:2:5", "Mission Time Remaining 0:2:5" }, EngineHost.GuiLabels);

		waves.waveDuration = 126.0f;
		EngineHost.Step(0.5f);
		// Once the wave clock is under an hour its hour field is dropped, so it reads 2:5 rather
		// than 0:2:5.
		Assert.Equal("Wave Time Remaining 2:5", EngineHost.GuiLabels[0]);
	}

	[Fact]
	public void TheBackgroundPanelIsShownOnlyWhileFoldMenuIsSet()
	{
		GameObject panel = new GameObject("Panel");
		Scene.Place<DebugMenu>("Debug", d => d.backgroundPanel = panel);
		EngineHost.Step(0.02f);
		// The panel starts inactive while foldMenu is false and becomes active on the first frame
		// after foldMenu is set.
		Assert.False(panel.activeSelf);

		DebugMenu.foldMenu = true;
		EngineHost.Step(0.02f);
		Assert.True(panel.activeSelf);
	}

	// ---- TextPopout ----

	[Fact]
	public void PopoutShowsItsTextFadingAndGrowingAndGoesWhenItsAnimationEnds()
	{
		GameObject go = new GameObject("Popout");
		// The object stays inactive until text and duration are set, so its start-up code sees
		// those values.
		go.SetActive(false);
		UILabel label = go.AddComponent<UILabel>();
		TextPopout popout = go.AddComponent<TextPopout>();
		popout.text = "+50";
		popout.animationTimeSec = 2.0f;
		go.SetActive(true);

		// One second into the 2 s animation the label shows the text at alpha 0.5 and scale 5.5.
		EngineHost.Run(1.0f, 0.25f);
		Assert.Equal("+50", label.text);
		Assert.Equal(0.5f, label.alpha, 4);
		Assert.Equal(5.5f, go.transform.localScale.x, 4);

		go.SendMessage("OnAnimateEnd", null);
		// OnAnimateEnd destroys the popout's own GameObject, so the Unity null check fails.
		Assert.False(go);
	}

	// ---- OffscreenObjectIndicator ----

	static GameObject Prefab(string name, Color color)
	{
		// A sprite prefab with a chosen colour. The indicator tests check that the built sprites
		// get recoloured.
		UISprite sprite = new GameObject(name).AddComponent<UISprite>();
		sprite.color = color;
		return sprite.gameObject;
	}

	static OffscreenObjectIndicator PlaceIndicator(Entity entity)
	{
		GameObject go = new GameObject("Indicator");
		go.transform.parent = entity.transform;
		// The indicator is added while its object is inactive, so its start-up code runs only
		// after both prefab arrays are assigned.
		go.SetActive(false);
		OffscreenObjectIndicator indicator = go.AddComponent<OffscreenObjectIndicator>();
		indicator.arrowPrefab = new[] { Prefab("Arrow", Color.white), Prefab("BossArrow", Color.white) };
		// Icons are given a grey here so the test can show the indicator recolours them white.
		indicator.iconPrefab = new[] { Prefab("Icon", Palette.TextGrayA), Prefab("BossIcon", Palette.TextGrayA) };
		go.SetActive(true);
		return indicator;
	}

	[Fact]
	public void IndicatorsBuildColouredArrowsAndIconsUnderOneRootAndSwapTheActiveIcon()
	{
		Entity crate = new GameObject("Crate").AddComponent<Entity>();
		OffscreenObjectIndicator indicator = PlaceIndicator(crate);
		PlaceIndicator(crate);
		EngineHost.Step(0.02f);

		Transform root = GameObject.Find(OffscreenObjectIndicator.OffscreenIndicatorRootName).transform;
		// Two indicators with two arrows and two icons each give 8 sprites, all moved under one
		// shared root.
		Assert.Equal(8, root.childCount);
		UIWidget[] arrows = (UIWidget[])Scene.Field(indicator, "arrowSprite");
		UIWidget[] icons = (UIWidget[])Scene.Field(indicator, "iconSprite");
		// Every arrow is red and hidden, and every icon is white, whatever colour its prefab had.
		Assert.All(arrows, arrow => Assert.Equal((Palette.TextRedA, false, root), (arrow.color, arrow.gameObject.activeSelf, arrow.transform.parent)));
		Assert.All(icons, icon => Assert.Equal((Palette.TextWhiteA, root), (icon.color, icon.transform.parent)));
		Assert.True(icons[0].gameObject.activeSelf && !icons[1].gameObject.activeSelf);

		indicator.SetActiveIcon(1);
		// Index 1 is made active. The later call with 2, past the two icons, leaves it that way.
		indicator.SetActiveIcon(2);
		Assert.True(!icons[0].gameObject.activeSelf && icons[1].gameObject.activeSelf);
	}

	[Fact]
	public void IndicatorFlashesOnUnscaledTimeFlickersBelowAQuarterOfAnActorsHealthAndGoesWithItsEntity()
	{
		Entity crate = new GameObject("Crate").AddComponent<Entity>();
		OffscreenObjectIndicator crateIndicator = PlaceIndicator(crate);
		EngineHost.Step(0.1f);
		// With time scale zero, scaled time stands still, so the flash only ends if it runs on
		// unscaled time.
		Time.timeScale = 0.0f;
		crateIndicator.StartFlashing(Color.red, 0.5f, 0.1f);
		EngineHost.Run(0.3f, 0.1f);
		// After 0.3 s the crate still shows display type 1, and after 0.8 s in total it is back to
		// 0.
		Assert.Equal(1, crate.indicatorDisplayType);
		EngineHost.Run(0.5f, 0.1f);
		Assert.Equal(0, crate.indicatorDisplayType);
		Time.timeScale = 1.0f;

		Actor enemy = new GameObject("Enemy").AddComponent<Actor>();
		enemy.Destructable = true;
		enemy.entityData.Health.value = 200.0f;
		// 49 of 200 health is under a quarter, because 200 / 4 = 50, so the enemy's indicator
		// keeps display type 1.
		enemy.Health = 49.0f;
		OffscreenObjectIndicator enemyIndicator = PlaceIndicator(enemy);
		EngineHost.Step(0.1f);
		enemyIndicator.StartFlashing(Color.red, 1.0f, 0.5f);
		EngineHost.Run(0.3f, 0.1f);
		Assert.Equal(1, enemy.indicatorDisplayType);
		// At exactly 50 the health is no longer below a quarter, and display type returns to 0
		// after the next flash.
		enemy.Health = 50.0f;
		enemyIndicator.StartFlashing(Color.red, 1.0f, 0.5f);
		EngineHost.Step(0.1f);
		Assert.Equal(0, enemy.indicatorDisplayType);

		crate.DestroyEntity();
		EngineHost.Step(0.1f);
		Assert.False(crateIndicator);
		// One frame after DestroyEntity the indicator is gone but the crate object still exists.
		Assert.True(crate);
		EngineHost.Step(0.1f);
		// Only the enemy indicator's four sprites remain under the root once the crate's indicator
		// has gone.
		Assert.Equal(4, GameObject.Find(OffscreenObjectIndicator.OffscreenIndicatorRootName).transform.childCount);
	}
}
