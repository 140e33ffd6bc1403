/*
 * Inspector-set shield tuning: damage multiplier arrays for each shield type, and a lookup from
 * enemy name to a health factor.
 */
using System;
using UnityEngine;

public class ShieldRingSettings : MonoBehaviour {

    [Serializable]
    public class ShieldType {
        public float[] damageMultiplier;
    }

    public ShieldType[] shieldType;

    [Serializable]
    public class ShieldHealthLookup {
        public string enemyName;
        public float healthFactor;
    }

    public ShieldHealthLookup[] shieldHealthLookup;

    private void Awake() { }
}
