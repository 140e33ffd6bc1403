/*
 * The application root that owns the global managers. It holds prefab references for item data,
 * specials, achievements and localization, the localized fonts, private slots for the manager
 * instances and the product list, and a static instance. It hooks Unity's lifecycle, pause, focus,
 * quit and level-load callbacks and declares debug posting, reboot, content-update and
 * specials-loading methods. The SpecialsManager setter is the only member here that stores a
 * value.
 */
using UnityEngine;

/// <summary>
/// Application root - owns the global managers.
/// </summary>
public class GameApp : MonoBehaviour
{
	private static GameApp instance;
	private static readonly string SuspendTimePrefsKey;
	private static readonly float ContentUpdateCheckTime;
	
	/// <summary>
	/// Fixed at false for every run.
	/// </summary>
	public static readonly bool debugStatusBarEnabled = false;
	
	private DebugStatusBar debugStatusBar;
	private DebugStatusBar flurryEventLog;
	
	public GameObject itemDataManagerPrefab;
	private ItemDataManager itemDataManager;
	
	public GameObject specialsManagerPrefab;
	private SpecialsManager specialsManager;
	
	private GServeManager gserveManager;
	private ProfileManager profileManager;
	private BroListManager broListManager;
	private RateGameManager rateGameManager;
	
	public GameObject achievementManagerPrefab;
	private AchievementManager achievementManager;
	
	private bool productsInitialized;
	
	public GameObject localizationManagerPrefab;
	public UIFont[] localizedFonts;
	
	private bool isRebooting;
	private CInAppPurchaseProduct[] productList;
	
	/// <summary>
	/// Specials manager
	/// </summary>
	public SpecialsManager SpecialsManager
	{
		set
		{
			specialsManager = value;
		}
	}
	
	private void Awake()
	{
	}
	
	private void OnEnable()
	{
	}
	
	private void OnDestroy()
	{
	}
	
	private void Start()
	{
	}
	
	private void Update()
	{
	}
	
	private void OnApplicationPause(bool pause)
	{
	}
	
	private void OnApplicationFocus(bool focus)
	{
	}
	
	private void OnApplicationQuit()
	{
	}
	
	private void OnLevelWasLoaded(int level)
	{
	}
	
	private void SelectLanguage()
	{
	}
	
	public void PostDebugStatus(string text)
	{
	}
	
	public void PostFlurryEvent(string text)
	{
	}
	
	public void PostToDebugStatus(string text)
	{
	}
	
	public void Reboot(bool immediate)
	{
	}
	
	private void CheckForContentUpdates()
	{
	}
	
	private void LoadSpecials()
	{
	}
	
	private void OnSpecialsLoadComplete(GameObject instance, object notUsed)
	{
	}
}
