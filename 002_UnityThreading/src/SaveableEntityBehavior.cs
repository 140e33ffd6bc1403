/*
 * Base for scene components whose state is saved with mission progress. Each subclass supplies an
 * Id and loads and saves its state through a CNGSAttribute, sharing an error code passed by ref.
 */
using UnityEngine;

public abstract class SaveableEntityBehavior : MonoBehaviour {

    protected ProfileManager profileManager;

    protected void Awake() {
    }

    private void Start() {                
    }

    private void Update() {        
    }

    private void OnDestroy() {        
    }

    public abstract int Id();
    public abstract void LoadMissionProgress( CNGSAttribute attr , ref CNGSAttribute.ErrorCode error );
    public abstract void SaveMissionProgress( CNGSAttribute attr , ref CNGSAttribute.ErrorCode error );
}
