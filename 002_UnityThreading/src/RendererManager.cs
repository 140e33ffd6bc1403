/*
 * Groups the renderers of one or more GameObjects so that visibility, layer and material colours
 * can be changed together. AddRendererObject walks an object's children once and records mesh
 * renderers, skinned mesh renderers and, when asked, particle systems into a RenderObject.
 * SetMaterialColorProperty later walks every recorded renderer to set a colour. Material instances
 * taken when an object is added are kept with that object.
 */
using UnityEngine;
using System.Collections.Generic;

public class RendererManager {

    /// <summary>
    /// One added GameObject together with the components found under it when it was added; children
    /// attached later are not picked up.
    /// </summary>
    private class RenderObject {

        public GameObject ownerObject;
        public ComponentManager<MeshRenderer> meshRenderers = new ComponentManager<MeshRenderer>();
        public ComponentManager<SkinnedMeshRenderer> meshRenderersSkinned = new ComponentManager<SkinnedMeshRenderer>();
        public ComponentManager<ParticleSystem> pfxRenderers = new ComponentManager<ParticleSystem>();
        /// <summary>
        /// Per-renderer material copies made when instancing was requested, kept so this object
        /// owns them.
        /// </summary>
        public List<Material> materialInstances = new List<Material>();
        private static readonly int ComponentCount = 0;

        public void Clear() {
        }

        /// <summary>
        /// Reading a renderer's material gives it its own instance, which this object then owns.
        /// </summary>
        public void AddMeshRenderer( MeshRenderer renderer , bool instanceMaterial ) {            
            meshRenderers.Add( renderer );
            if ( instanceMaterial ) {
                // In Unity, reading renderer.material returns a copy unique to that renderer;
                // collecting it here keeps the copies this object created.
                materialInstances.Add( renderer.material );
            }
        }

        public void AddSkinnedMeshRenderer( SkinnedMeshRenderer renderer ) {
            meshRenderersSkinned.Add( renderer );
        }

        public void AddParticleSystem( ParticleSystem[] systems ) {            
            // The whole array from GetComponentsInChildren is added in one step.
            pfxRenderers.AddRange( systems );
        }


    }

    /// <summary>
    /// Backing flags for the write-only properties; each pairs with the property beside it.
    /// </summary>
    private bool clearPfxOnInvisible;
    public bool ClearPfxOnInvisible {
        set {
        }
    }

    public bool UpdateOffSceenSkinnedMeshes {
        set {

        }
    }
    private bool updateOffSceenSkinnedMeshes;

    private bool visible;
    /// <summary>
    /// One entry per AddRendererObject call. Adding the same GameObject twice gives two entries,
    /// and its renderers are then visited twice.
    /// </summary>
    private List<RenderObject> rendererObjects = new List<RenderObject>();

    public void Clear() {        
    }

    public void AddRendererObject( GameObject rendererObj , bool instanceMeshRenderers , bool cachePfx ) {
        RenderObject renderObject = new RenderObject();
        renderObject.ownerObject = rendererObj;
        // GetComponentsInChildren includes the object itself and, by default, only active
        // children, so renderers on inactive children are skipped.
        foreach ( MeshRenderer renderer in rendererObj.GetComponentsInChildren<MeshRenderer>() ) {
            renderObject.AddMeshRenderer( renderer , instanceMeshRenderers );
        }
        foreach ( SkinnedMeshRenderer renderer in rendererObj.GetComponentsInChildren<SkinnedMeshRenderer>() ) {
            renderObject.AddSkinnedMeshRenderer( renderer );
        }
        // Particle systems are recorded only when cachePfx is true; otherwise this object has
        // none.
        if ( cachePfx ) {
            renderObject.AddParticleSystem( rendererObj.GetComponentsInChildren<ParticleSystem>() );
        }
        rendererObjects.Add( renderObject );
    }

    public void RemoveRendererObject( GameObject rendererObj ) {
    }

    public void SetVisibility( bool vis ) {
    }

    public void SetMaterialColorProperty( string propName , Color color ) {
        foreach ( RenderObject renderObject in rendererObjects ) {
            // Particle systems are not tinted; only mesh and skinned mesh renderers are visited.
            foreach ( MeshRenderer renderer in renderObject.meshRenderers ) {
                // Reading .material here gives any renderer that was not instanced at add time its
                // own material copy, which is not tracked in materialInstances.
                renderer.material.SetColor( propName , color );
            }
            foreach ( SkinnedMeshRenderer renderer in renderObject.meshRenderersSkinned ) {
                renderer.material.SetColor( propName , color );
            }
        }
    }

    /// <summary>
    /// Tints every renderer's material.
    /// </summary>
    public void SetColor( Color color ) {
        // For example, SetColor(Color.red) sets _Color to red on every mesh and skinned mesh
        // material of every added object.
        SetMaterialColorProperty( "_Color" , color );
    }

    public void SetMeshRendererLayer( int layer ) {
    }

    private void UpdateSkinnedMeshOffSceenStatus() {        
    }
}
