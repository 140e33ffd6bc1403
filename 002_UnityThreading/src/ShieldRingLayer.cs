/*
 * One serializable shield ring layer: its type, which defaults to None, and current and maximum
 * hit points set from a base value, optionally scaled by a multiplier.
 */
using System;
using UnityEngine;

[Serializable]
public class ShieldRingLayer {

    public ShieldRingLayerType _LayerType = ShieldRingLayerType.None;

    private float _HitPoints;
    private float _MaxHitPoints;

    public ShieldRingLayer() { }

    public ShieldRingLayer( ShieldRingLayerType layerType ) { }

    public void SetMaxHitPoints( float baseHitPoints , float multiplier ) {
    }

    public void SetMaxHitPoints( float baseHitPoints ) {
    }

}
