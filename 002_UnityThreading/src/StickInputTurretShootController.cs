/*
 * Drives a turret's attack from a shared GUI stick. Start picks the shoot or build stick by
 * inputPadName and looks up the shoot and idle state indices on a child StateController. Each
 * Update then either requests the shoot state and attacks along the stick's shoot direction while
 * the stick is active, or requests the idle state and stops.
 */
using UnityEngine;

[AddComponentMenu("Scripts/Combat/StickInputTurreShootController")]
public class StickInputTurretShootController : MonoBehaviour
{
    protected StickInput stickInput;

    public string inputPadName;
    StateController stateController;
    int stateIndexShoot;
    int stateIndexIdle;

    public AttackBehaviorInterface shootingInterace;
    public string shootStateName;
    public string idleStateName;

    void Start()
    {
        // "ShootIn" selects the shoot stick; any other name uses the build stick.
        if (inputPadName == "ShootIn")
        {
            stickInput = GameObject.Find(InGameGUI.shootInputName).GetComponent<StickInput>();
        }
        else
        {
            stickInput = GameObject.Find(InGameGUI.buildInputName).GetComponent<StickInput>();
        }

        if (shootStateName != null && shootStateName.Length > 0)
        {
            // The same child StateController is looked up for each state name that is set.
            stateController = transform.gameObject.GetComponentInChildren<StateController>();
            if (stateController != null)
            {
                stateIndexShoot = stateController.StateIndex(shootStateName);
            }
        }
       
        if (idleStateName != null && idleStateName.Length > 0)
        {
            stateController = transform.gameObject.GetComponentInChildren<StateController>();
            if (stateController != null)
            {
                stateIndexIdle = stateController.StateIndex(idleStateName);
            }
        }
    }

    void Update()
    {
        if (stickInput.active)
        {
            // Requested again on every frame the stick is active.
            stateController.TryTransition(StateController.TransitionTypes.Current, stateIndexShoot);

            shootingInterace.StartAttacking(stickInput.GlobalShootDirection);
        }
        else
        {
            stateController.TryTransition(StateController.TransitionTypes.Current, stateIndexIdle);

            shootingInterace.StopAttacking();
        }
    }
}
