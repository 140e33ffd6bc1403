using UnityEngine;
using System.Collections.Generic;

public class RendererManager {

    /// <summary>
    /// One tracked GameObject with its cached renderer components and any material instances
    /// created for it.
    /// </summary>
    private class RenderObject {

        public GameObject ownerObject;
        public ComponentManager<MeshRenderer> meshRenderers;
        public ComponentManager<SkinnedMeshRenderer> meshRenderersSkinned;
        public ComponentManager<ParticleSystem> pfxRenderers;
        /// <summary>
        /// Materials instanced here belong to this manager. Clear is where they are released, so
        /// dropping the list without it leaks them.
        /// </summary>
        public List<Material> materialInstances;
        private static readonly int ComponentCount = 0;

        public void Clear() {
        }

        public void AddMeshRenderer( MeshRenderer renderer , bool instanceMaterial ) {            
        }

        public void AddSkinnedMeshRenderer( SkinnedMeshRenderer renderer ) {
        }

        public void AddParticleSystem( ParticleSystem[] systems ) {            
        }


    }

    private bool clearPfxOnInvisible;
    public bool ClearPfxOnInvisible {
        set {
        }
    }

    /// <summary>
    /// Spelling "OffSceen" matches the field and method names, so keep all three aligned.
    /// </summary>
    public bool UpdateOffSceenSkinnedMeshes {
        set {

        }
    }
    private bool updateOffSceenSkinnedMeshes;

    private bool visible;
    private List<RenderObject> rendererObjects;

    public void Clear() {        
    }

    /// <summary>
    /// instanceMeshRenderers decides whether the mesh renderers get their own material copies, and
    /// cachePfx whether particle systems are cached.
    /// </summary>
    public void AddRendererObject( GameObject rendererObj , bool instanceMeshRenderers , bool cachePfx ) {
    }

    public void RemoveRendererObject( GameObject rendererObj ) {
    }

    public void SetVisibility( bool vis ) {
    }

    public void SetMaterialColorProperty( string propName , Color color ) {
    }

    /// <summary>
    /// Tints every renderer's material.
    /// </summary>
    public void SetColor( Color color ) {
        SetMaterialColorProperty( "_Color" , color );
    }

    public void SetMeshRendererLayer( int layer ) {
    }

    private void UpdateSkinnedMeshOffSceenStatus() {        
    }
}
