/*
 * The singleton that controls a mission's flow. It holds the main, mission and player spawn
 * sequences, the mission settings, the BroListManager and ProfileManager, and timestamps for the
 * wave start, mission start and mission completion. Static flags for an active or resumed mission
 * are shared by all instances. Its public methods cover loading, resuming and terminating a
 * mission, camera setup, enemy stat increases, player deaths and revivals, and awarding kills.
 */
using UnityEngine;

/// <summary>
/// Controls the flow of a mission.
/// </summary>
[AddComponentMenu("")]
public class GameplayManager : SingletonMonoBehavior<GameplayManager>
{
	public static byte instantiateOnAccess;
	
	private SpawnSequenceManager mainSequence;
	private SpawnSequenceManager missionSequence;
	private MissionSettings missionSettings;
	private PlayerSpawnPointManager playerSequence;
	
	private static bool missionActive;
	private static bool missionResumed;
	
	private BroListManager broListManager;
	private ProfileManager profileManager;
	
	/// <summary>
	/// How high flying enemies keep above the ground, and the player's input pad.
	/// </summary>
	public float flyingOffsetMin;
	public float flyingOffsetMax;
	public float flyingTargetThreshold;
	public StickInput playerStickInput;

	private float waveStartTimeSec;
	private float missionStartTimeSec;
	private float missionCompleteTimeSec;
	
	private void Awake()
	{
	}
	
	private void Update()
	{
		SimpleColliderManager.Instance.UpdateColliders();
	}
	
	private void LateUpdate()
	{
	}
	
	public void OnMissionLoad()
	{
	}
	
	public void OnMissionLoadComplete(SpawnSequenceManager loadedSequence)
	{
	}
	
	private void OnMissionStart()
	{
	}
	
	public void ApplyEnemyStatIncrease(EntityStatModifiers mods, string enemyId)
	{
	}
	
	public void OnMissionResume()
	{
	}
	
	public void ConfigureGameplayCamera(GameObject target, GameplayCameraManager.GameplayCameraType cameraType, bool snapToTarget)
	{
	}
	
	public void TerminateMission()
	{
	}
	
	public void TerminateMission(bool silently)
	{
	}
	
	private void OnSessionStart()
	{
	}
	
	private void OnSessionFinish()
	{
	}
	
	public void OnPlayerDeath()
	{
	}
	
	public void OnPlayerRevived()
	{
	}
	
	public void OnAiPlayerDeath(GameObject playerOwner)
	{
	}
	
	private void OnMissionSpawningFinish(GameObject entityOwner)
	{
	}
	
	private void OnMissionFinish(GameObject entityOwner)
	{
	}
	
	private void OnWaveFinish(GameObject entityOwner)
	{
	}
	
	private void FindPlayerSpawnPoints()
	{
	}
	
	private void LogMissionFlurryEvents(string status, bool isCompleted)
	{
	}
	
	public void AwardKills()
	{
	}
}
