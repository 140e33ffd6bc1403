/*
 * Base component for gameplay cameras, with a concrete camera supplied by each subclass. Awake
 * publishes the component in the static Instance, and ShakeCamera records the shake settings
 * before handing control to the subclass through Initialize. CachedFrustumPlanes builds the
 * frustum planes from the subclass's CameraComponent on first use and then keeps reusing them. The
 * three culling scales, and timeDelta, start at 1 in the constructor.
 */
using UnityEngine;

[AddComponentMenu("")]
public abstract class GameplayCamera : MonoBehaviour
{
	public float cullingFarScale;
	public float cullingFOVScale;
	public float cullingAspectScale;
	/// <summary>
	/// Only the write-only LookAtTarget setter assigns this, so subclasses read the target from
	/// here.
	/// </summary>
	protected GameObject targetObject;
	protected float transitionInterp;
	protected float shakeDuration;
	protected float shakeDurationTimer;
	protected float shakeIntensity;
	protected bool shakeEasyInAndOut;
	protected EnvironmentProjector projector;
	protected float timeDelta;
	protected float timeActual;
	/// <summary>
	/// This stays null until CachedFrustumPlanes first runs. After that only assigning null again
	/// makes the next call rebuild it.
	/// </summary>
	protected Plane[] frustumPlanes;

	public virtual GameObject LookAtTarget
	{
		set
		{
			targetObject = value;
		}
	}

	/// <summary>
	/// The base setter ignores the value, so snapping has an effect only in subclasses that
	/// override it.
	/// </summary>
	public virtual bool SnapToTarget
	{
		set
		{
		}
	}

	public abstract Camera CameraComponent
	{
		get;
	}

	protected static readonly float shakeFrequency = 20f;

	protected GameplayCamera()
	{
		cullingFarScale = 1f;
		cullingFOVScale = 1f;
		cullingAspectScale = 1f;
		timeDelta = 1f;
		frustumPlanes = null;
	}

	/// <summary>
	/// The camera that registered itself on waking.
	/// </summary>
	public static GameplayCamera Instance { get; private set; }

	/// <summary>
	/// Each camera that wakes overwrites Instance, so with several cameras the one that woke last
	/// wins. Nothing here clears it when that camera goes away.
	/// </summary>
	private void Awake()
	{
		Instance = this;
	}

	private void Start()
	{
	}

	private void OnEnable()
	{
	}

	private void OnDisable()
	{
	}

	private void LateUpdate()
	{
	}

	protected virtual void OnCameraDisabled()
	{
	}

	public virtual void UpdateLookAtPosition()
	{
	}

	private void UpdateTransform()
	{
	}

	/// <summary>
	/// The three shake fields are written before Initialize so that the subclass sees the new
	/// values. shakeDurationTimer is left as it was.
	/// </summary>
	public void ShakeCamera(float intensity, float duration, bool easyInAndOut)
	{
		shakeIntensity = intensity;
		shakeDuration = duration;
		shakeEasyInAndOut = easyInAndOut;
		Initialize();
	}

	public virtual void OnCameraChange(GameplayCamera oldCamera, bool snap)
	{
	}

	/// <summary>
	/// The planes come from CameraComponent's current pose and projection on the first call only.
	/// Later camera moves do not update them unless frustumPlanes is first set back to null.
	/// </summary>
	protected void CachedFrustumPlanes()
	{
		if (frustumPlanes == null)
		{
			frustumPlanes = GeometryUtility.CalculateFrustumPlanes(CameraComponent);
		}
	}

	protected abstract void Initialize();
}
