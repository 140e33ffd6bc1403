/*
 * Quality-level switching for scene content. Serializable LOD records pair an object, a material
 * set or a texture with each of three levels (low, medium, high), or pair a particle system with
 * UV rectangle values. The QualityManager singleton applies these records for its current Quality.
 * It also has entry points that swap a GameObject's materials to optimized or full textures taken
 * from a named folder, and it tracks whether light probes are disabled and textures switched.
 */
using UnityEngine;

[System.Serializable]
public class LODObject {
    public GameObject objectLowRes;
    public GameObject objectMediumRes;
    public GameObject objectHighRes;
}

[System.Serializable]
public class LODMaterial {
    public GameObject obj;
    public Material[] materialLowRes;
    public Material[] materialMediumRes;
    public Material[] materialHighRes;
}

[System.Serializable]
public class LODTexture {
    public Material mat;
    public Texture textureLowRes;
    public Texture textureMediumRes;
    public Texture textureHighRes;
}

[System.Serializable]
public class LODParticleMesh {
    public ParticleSystem particle;
    public float UVX;
    public float UVY;
    public float UVWidth;
    public float UVHeight;
}

public class QualityManager : SingletonClass<QualityManager> {

    /// <summary>
    /// The values 0 to 2 rise with detail and line up with the low, medium and high fields of the
    /// LOD records above.
    /// </summary>
    public enum Quality {
        LOW_RES = 0,
        MEDIUM_RES = 1,
        HIGH_RES = 2
    } 

    private Quality quality;      
    private bool disableLightProbes;
    private bool switchedTexture;
  
    public void Process( GameObject go ) {
    }

    public void Process( GameObject go , LODObject obj , LODMaterial[] mat , LODParticleMesh[] mesh ) {
    }

    public void ProcessLOD( LODObject obj ) {
    }

    public void ProcessMaterial( LODMaterial[] mat ) {        
    }

    public void ProcessTexture( LODTexture[] tex ) {        
    }

    public void ProcessParticleMesh( LODParticleMesh[] particleMesh ) {
    }

    public void SwitchToOptimizedOrFullTextures( GameObject go , string folder ) {
    }
    
    public void SwitchToOptimizedTextures( GameObject go , string folder ) {
    }
    
    public void SwitchToFullTextures( GameObject go , string folder ) {
    }

    private void SwitchTextures( GameObject go , Quality switchQuality , string folder ) {       
    }

    public void SwitchTexture( Material material , Quality switchQuality , string folder ) {
    }

    private void DestroyObject( GameObject go ) {
    }
}
