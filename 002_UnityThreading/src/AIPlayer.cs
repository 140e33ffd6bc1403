/*
 * Extends Actor with profile-based setup, paired minimum and maximum durations with countdowns for
 * switching weapons and using attachments, and its own gun and armor managers. Its overrides
 * replace Actor's versions of damage, destruction, rendering and the per-frame Update.
 */
using UnityEngine;

public class AIPlayer:Actor
{
    /// <summary>
    /// This is a separate field from Actor's public isRemote, which is the field Actor.IsRemote
    /// returns, so setting one leaves the other unchanged.
    /// </summary>
    private bool remote;

    private ProfileManager profileManager;
    public override void Init()
    {
    }

    private void Configure( Profile profileData, string name )
    {
    }

    private BroCharacterType broCharacterType;

    public float switchWeaponMinDuration;
    public float switchWeaponMaxDuration;
    private float switchWeaponCountdown;

    public float useAttachmentMinDuration;
    public float useAttachmentMaxDuration;
    private float useAttachmentCountdown;

    protected GunManager gunManager;
    protected ArmorManager armorManager;

    public override void HandleDamage( DamagePayload damage, Actor owner )
    {
    }

    public override void DestroyEntity()
    {
    }

    protected override void CacheRenderers()
    {
    }

    /// <summary>
    /// Actor.OnboardStart calls SetVisibility(true), so this override is the one that runs when an
    /// AIPlayer boards.
    /// </summary>
    public override void SetVisibility( bool vis )
    {
    }

    protected override void SetColor( Color color )
    {
    }

    public override void SetLayer( int layer )
    {
    }

    public override void Update()
    {
    }

}
