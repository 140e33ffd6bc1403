/*
 * The arcade score HUD. It has labels and fly-in controllers for score, streak, multiplier and
 * bonus, plus high score and xplodium labels, and sounds for score and multiplier increases and
 * multiplier breaks. It keeps the previous score, streak, multiplier and high score next to the
 * mission high score. It exposes Init and group enable and disable methods that can skip
 * animations.
 */
using UnityEngine;

/// <summary>
/// Arcade mode score display.
/// </summary>
public class ArcadeScoreController : MonoBehaviour
{
	public PanelGroupController scoreUI;
	
	public ControlStateController multiplierFlyin;
	public ControlStateController streakFlyin;
	public ControlStateController scoreFlyin;
	public ControlStateController bonusFlyin;
	
	public UILabel scoreLabel;
	public UILabel streakLabel;
	public UILabel multiplierLabel;
	public UILabel bonusLabel;
	public UILabel highScoreLabel;
	public UILabel xplodiumLabel;
	
	public AudioObject scoreIncreaseSound;
	public AudioObject multiplierIncreaseSound;
	public AudioObject[] multiplierBreakSound;
	
	private int prevScore;
	private int prevStreak;
	private int prevMultiplier;
	private int prevHighScore;
	private int missionHighScore;
	private bool scoresActive;
	private ProfileManager profileManager;
	
	private void Awake()
	{
	}
	
	public void Init()
	{
	}
	
	private void Update()
	{
	}
	
	private void UpdateMultiplier()
	{
	}
	
	public void EnableGroup(bool skipAnims)
	{
	}
	
	public void DisableGroup(bool skipAnims)
	{
	}
}
