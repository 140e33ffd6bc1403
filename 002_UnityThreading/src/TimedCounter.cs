/*
 * Counter component that holds a start, current and target integer, a duration and an elapsed
 * timer, a format string with a static replacement token, a pause flag and a done callback that
 * receives the counter itself. InitCounter takes the start value, target, duration, format and
 * callback together. Paused and ProgressBarTarget have only setters, so no code can read them back
 * through the properties. Start and Update are Unity's setup and per-frame hooks. The public Reset
 * has the same name as the method Unity's editor calls when the component is added or reset in the
 * inspector, so it also runs there.
 */
using UnityEngine;

/// <summary>
/// Animated Counter that counts with curve-like speed from start towards target.
/// </summary>
[AddComponentMenu("Scripts/UI/TimedCounter")]
public class TimedCounter : MonoBehaviour
{
  /// <summary>
  /// What calls this when the count has finished - the parameter is this Timed counter instance.
  /// </summary>
  public delegate void OnTimedCounterDone(TimedCounter counter);
  
  /// <summary>
  /// Text component to display count on.
  /// </summary>
  public UILabel counterText;

  /// <summary>
  /// Sound to be played when the count is complete
  /// </summary>
  public AudioObject completionSfx;
  
  // Local members.
  
  /// <summary>
  /// Replacement token for counter format string.
  /// </summary>
  private static readonly string NumberToken = null;

  /// <summary>
  /// Counter display format.
  /// </summary>
  private string counterFormat;
   
  /// <summary>
  /// Current counter value on display.
  /// </summary>
  private int current;

  /// <summary>
  /// Value counter starts from.
  /// </summary>
  private int start;
  
  /// <summary>
  /// Final value for the counter.
  /// </summary>
  private int target;

  /// <summary>
  /// Target progress bar value for this counter - used to animate progress bars as well.
  /// </summary>
  private int progressBarTarget;

  /// <summary>
  /// The time counter should be lasting for, when it is approaching target.
  /// </summary>
  private float counterTime;
  
  /// <summary>
  /// Time it's been counting.
  /// </summary>
  private float counterTimer;
  
  /// <summary>
  /// Flag determining if counter updates should be paused. 
  /// </summary>
  private bool paused;
  
  /// <summary>
  /// Counter done event delegate.
  /// </summary>
  private OnTimedCounterDone doneDelegate;
  
  // Properties.
  
  /// <summary>
  /// Sets the paused flag for internal updates.
  /// </summary>
  public bool Paused {
    set {}
  }
  
  /// <summary>
  /// Sets the progress bar target.
  /// </summary>
  /// <value>The progress bar target.</value>
  public int ProgressBarTarget {
    set {}
  }

  /// <summary>
  /// Unity- Called early to initialize this object.
  /// </summary>
  void Start()
  {
  }
  
  /// <summary>
  /// Unity- Called once per frame.
  /// </summary>
  void Update()
  {
  }

  /// <summary>
  /// Initialzes the counter metrics (values).
  /// </summary>
  /// <param name="startValue">Startvalie.</param>
  /// <param name="targetValue">Targetvalie.</param>
  /// <param name="time">Time.</param>
  /// <param name="format">Format.</param>
  /// <param name="done">Done.</param>
  public void InitCounter( int startValue, int targetValue
                         , float time, string format
                         , OnTimedCounterDone done )
  {
  }

  /// <summary>
  /// Sets the counter state back to its original.
  /// </summary>
  public void Reset()
  {
  }

  /// <summary>
  /// Updates the text display with the counter format.
  /// </summary>
  private void UpdateText()
  {
  }
}
