/// <summary>
/// Decides when to offer a rate-the-game popup. It tracks the last version rated, the current
/// planet and the recent mission count, hooks into mission start, mission finish and wrap-up
/// dismissal, and holds a ProfileManager.
/// </summary>
public class RateGameManager {

    private static readonly string ATTR_LAST_RATED_VERSION = null;

    private string lastRatedVersion;
    private int currentPlanet;
    private int recentNumMissions;
    private bool currentPlanetStartedCompleted;
    private bool showRateGamePopup;
    private ProfileManager profileManager;

    public RateGameManager( ProfileManager profileManager ) {
    }

    public void SetRecentNumMissions( int recentNumMissions ) {        
    }

    public void OnMissionStart() {        
    }

    public void OnMissionFinish() {        
    }

    public void OnWrapupDismissed( PopupsQueueManager popupManager ) {
    }

    private void OnRateGamePressed( object userData ) {
    }
}
