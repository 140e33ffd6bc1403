// The debug menu's part of the example's scene: the menu with its FPS and memory overlay and the
// wave and mission clocks, over a wave manager and a mission's game event.
using UnityEngine;

static class DebugMenuScene
{
	public static void Build()
	{
		GameObject waves = new GameObject("WaveManager");
		waves.SetActive(false);
		waves.AddComponent<WaveManager>().waveDuration = 90f;
		waves.SetActive(true);

		GameObject mission = new GameObject("GameEvent");
		mission.SetActive(false);
		mission.AddComponent<GameEvent>().totalTime = 600f;
		mission.SetActive(true);

		GameObject panel = new GameObject("DebugMenuBackground");
		GameObject debug = new GameObject("DebugMenu");
		debug.SetActive(false);
		DebugMenu menu = debug.AddComponent<DebugMenu>();
		menu.displayFPS = true;
		menu.displayWaveTime = true;
		menu.displayMissionTime = true;
		menu.backgroundPanel = panel;
		debug.SetActive(true);
	}
}
