/*
 * Times one or more muzzles and plays their flashes. Each UpdateShooting call counts down a shared
 * warm-up timer and every muzzle's delay by the frame time, then sets readyToFire. In sequential
 * mode only the muzzle at the cursor can fire, and the cursor advances when it does; otherwise any
 * ready muzzle makes the controller ready, and each ready muzzle restarts its fireRate. A muzzle
 * that reports ready counts as fired, so callers must check IsReadyToFire right after
 * UpdateShooting and shoot then. ResetMuzzles restarts the cursor, the warm-up and the delays.
 */
using UnityEngine;

[System.Serializable]
public class MuzzleDetails
{
    public float initialFireDelay;            // initial time before fire can be called
    public float fireRate;                    // rate at which muzzle can fire
    public Transform muzzleNode;              // location of muzzle
    public GameObject muzzleFlashEffect;      // muzzle flash to play when fired
    public Transform muzzleFlashNode;
    public bool fireBlanks;

    // State Control
    [System.NonSerialized]
    public float delay;
    [System.NonSerialized]
    public GameObject muzzleFlash;
    [System.NonSerialized]
    public ParticleSystem[] particleSystems;
    [System.NonSerialized]
    public ParticleRenderer particleRenderer;
}

[AddComponentMenu("Scripts/Combat/MuzzleController")]
public class MuzzleController : MonoBehaviour
{
    public bool sequentialFire;

    public float warmUpDelay;                   // initial firing delay
    public MuzzleDetails[] muzzles;             // muzzle descriptions
    
    /// <summary>
    /// Shared by all muzzles; no muzzle is ready until it reaches zero.
    /// </summary>
    float warmUpTimer;                          // remaining firing delay

    int currentMuzzle;                          // who form the muzzle array is firing now
    bool readyToFire;                           // timers all expired?

    void Start()
    {
        foreach (MuzzleDetails muzzle in muzzles)
        {
            // Seeds each countdown with its initial delay.
            muzzle.delay = muzzle.initialFireDelay;
        }
    }

    void OnDestroy()
    {
        for (int i = 0; i < muzzles.Length; i++)
        {
            MuzzleDetails muzzle = muzzles[i];
            if (muzzle.muzzleFlash != null)
            {
                // Only clears the reference.
                muzzle.muzzleFlash = null;
            }
        }
    }

    void OnDisable()
    {

    }
    
    public void UpdateShooting()
    {
        // The warm-up keeps counting below zero while nothing resets it.
        warmUpTimer -= Time.deltaTime;                              // account from time since last fire

        bool anyMuzzleReady = false;
        bool allMuzzlesReady = true;
        readyToFire = false;

        for (int i = 0; i < muzzles.Length; ++i)
        {
            MuzzleDetails muzzle = muzzles[i];
            // Delays keep falling below zero while a muzzle waits its turn.
            muzzle.delay -= Time.deltaTime;

            // Example: with warmUpDelay 0.5 and initialFireDelay 0, no muzzle is ready until half
            // a second after a reset.
            bool muzzleReady = (muzzle.delay <= 0 && warmUpTimer <= 0);

            // A muzzle that reports ready has fired: it waits its fireRate again.
            if (sequentialFire)
            {
                // With two muzzles at fireRate 0.2, shots alternate, and a muzzle whose delay ran
                // out while waiting fires on the very next call.
                allMuzzlesReady &= muzzleReady;

                // Only one muzzle per call: the cursor's, before it moves on.
                if (i == currentMuzzle && !readyToFire)
                {
                    muzzleReady &= (i == currentMuzzle);
                    readyToFire = muzzleReady;

                    if (muzzleReady)
                    {
                        muzzle.delay = muzzle.fireRate;
                        // The cursor cycles 0, 1, 2, 0 for three muzzles.
                        currentMuzzle = ++currentMuzzle % muzzles.Length;
                    }
                }
            }
            else
            {
                // Every muzzle that is ready fires at once.
                if (muzzleReady)
                    muzzle.delay = muzzle.fireRate;
                // Example: with muzzles at fireRate 0.1 and 0.3, the controller is ready every 0.1
                // seconds.
                anyMuzzleReady |= muzzleReady;
                allMuzzlesReady &= muzzleReady;
                readyToFire   = anyMuzzleReady;
            }
        }
    }

    public bool IsReadyToFire()
    {
        return readyToFire;
    }

    /// <summary>
    /// Starts the muzzles over from their initial delays.
    /// </summary>
    public void Reset()
    {
        ResetMuzzles(false);
    }

    public void ResetMuzzles(bool waitForFireRate)
    {
        currentMuzzle = 0;
        readyToFire = false;

        // A zero warm-up leaves the timer where it was, already at or below zero.
        if (warmUpDelay > 0f)
            warmUpTimer = warmUpDelay;

        // True waits each muzzle's fireRate; false restarts from initialFireDelay, as after Start.
        if (waitForFireRate)
        {
            foreach (MuzzleDetails muzzle in muzzles)
            {
                muzzle.delay = muzzle.fireRate;
            }
        }
        else
        {
            foreach (MuzzleDetails muzzle in muzzles)
            {
                muzzle.delay = muzzle.initialFireDelay;
            }
        }
    }

    public void DoMuzzleFlash()
    {
        foreach(MuzzleDetails muzzle in muzzles)
        {
            if (muzzle.muzzleFlash == null)
            {
                // Made the first time it is needed, then reused for each later flash.
                muzzle.muzzleFlash = (GameObject)Instantiate(muzzle.muzzleFlashEffect);
                muzzle.particleSystems = muzzle.muzzleFlash.GetComponentsInChildren<ParticleSystem>();
                muzzle.particleRenderer = muzzle.muzzleFlash.GetComponentInChildren<ParticleRenderer>();
            }
            
            // Re-parented to the flash node on every flash.
            muzzle.muzzleFlash.transform.parent = muzzle.muzzleFlashNode;
            muzzle.muzzleFlash.transform.localPosition = Vector3.zero;
            
            muzzle.muzzleFlash.SetActive(true);
            
            foreach(ParticleSystem p in muzzle.particleSystems)
            {
                // Each particle system emits a burst of its maxParticles.
                p.Emit( p.maxParticles );
            }
        }
    }
    
    public void DoMuzzleFlash(int index)
    {
        MuzzleDetails muzzle = muzzles[index];
        if (muzzle.muzzleFlash == null)
        {
            muzzle.muzzleFlash = (GameObject)Instantiate(muzzle.muzzleFlashEffect);
            muzzle.particleSystems = muzzle.muzzleFlash.GetComponentsInChildren<ParticleSystem>();
            muzzle.particleRenderer = muzzle.muzzleFlash.GetComponentInChildren<ParticleRenderer>();
        }
        
        muzzle.muzzleFlash.transform.parent = muzzle.muzzleFlashNode;
        muzzle.muzzleFlash.transform.localPosition = Vector3.zero;
        
        muzzle.muzzleFlash.SetActive(true);
        
        foreach(ParticleSystem p in muzzle.particleSystems)
        {
            p.Emit( p.maxParticles );
        }
    }
    
    void OnDrawGizmos()
    {
        foreach (MuzzleDetails muzzle in muzzles)
        {
            // Editor gizmo: a sphere at each muzzle and a one-unit line along its forward axis.
            Gizmos.DrawSphere(muzzle.muzzleNode.position, .5f);
            Gizmos.DrawLine(muzzle.muzzleNode.position, muzzle.muzzleNode.position + muzzle.muzzleNode.forward);
        }
    }
};
