/*
 * Holds an attachment's activation settings and timers and the Actor that owns it.
 * Gun.LoadComplete fills in Owner when an attachment finishes loading, and GunManagerController
 * sets playerActivated.
 */
using UnityEngine;

[AddComponentMenu("Scripts/Combat/GunAttachment")]
public class GunAttachment : MonoBehaviour
{
    public bool playerActivated;
    public float activationDuration;
    public float exclusiveDuration;                  // duration that it lasts
    public float coolDownTime; 
    public bool areaOfEffect;                        // if not aoe, requires attack first
    
    protected float activationTimer;
    protected float coolDownTimer;

    protected AttackBehaviorInterface attackInterface;

    Actor owner;

    public Actor Owner
    {
        set     { owner = value;    }
    }

    void Awake()
    {
    }

    void Update()
    {
    }
}
