/*
 * Runs one configured GunManager action each time this state behavior is enabled, acting on the
 * GunManager found under its parent in Awake. The actions either select the first gun slot or set
 * playerActivated on one of the first four GunAttachment components under the manager. SwitchGun
 * and InvalidAction do nothing here.
 */
using UnityEngine;

[AddComponentMenu("Scripts/Combat/GunManagerController")]
public class GunManagerController : StateBehavior
{
    GunManager manager;

    public enum GunManagerAction
    {
        InvalidAction = -1,

        SwitchGun = 0,
        SwitchToFirstGun,

        ActivateAttachment0,
        ActivateAttachment1,
        ActivateAttachment2,
        ActivateAttachment3

    }

    public GunManagerAction actionOnEnable = GunManagerAction.InvalidAction;


    void Awake()
    {
        if ( manager == null ) 
        {
            // Looked up once, under the StateBehavior's parent.
            manager = parent.GetComponentInChildren<GunManager>();
        }  
    }
    
    void OnEnable()
    {
        if ( actionOnEnable != GunManagerAction.InvalidAction ) {
            ProcessAction(actionOnEnable);
        }
    }
	    
    void ProcessAction(GunManagerAction action)
    {
        switch ( action )
        {
	        case GunManagerAction.SwitchGun:
	            // Switching is handled by the gun manager's show weapon state.
	            break;
            
	        case GunManagerAction.SwitchToFirstGun:
	            manager.SetCurrentGunIndex(0);
	            break;
            
	        case GunManagerAction.ActivateAttachment0:
	        case GunManagerAction.ActivateAttachment1:
	        case GunManagerAction.ActivateAttachment2:
	        case GunManagerAction.ActivateAttachment3:
	            GunAttachment[] attachments = manager.GetComponentsInChildren<GunAttachment>();
	            // Maps the action to an attachment index. Example: ActivateAttachment2 gives 2; an
	            // index past the attachments found is ignored.
	            int attachmentIndex = (int)action - (int)GunManagerAction.ActivateAttachment0;
	            if (attachmentIndex < attachments.Length)
	                attachments[attachmentIndex].playerActivated = true;
	            break;
            
	        case GunManagerAction.InvalidAction:
	        default:
	            // No valid action specified.
	            break;
        }
    }
}
