/*
 * Keeps an effect under the Level3D transform and, each frame, maps its local position through two
 * cameras into a world position at a fixed depth.
 */
using UnityEngine;

public class FXUItoWorld : MonoBehaviour 
{
    public float depth = 10f;

    Transform parent = null;
    Camera orthoCamera = null;
    Camera perspectiveCamera = null;

    void Start()
    {
        const string kLEVEL3D = "Level3D";

        parent = transform.parent;
        // If the parent is missing or not named Level3D, the object is moved under the Level3D
        // child of the overlay view, and its name is put back afterwards.
        if (parent == null || parent.name != kLEVEL3D)
        {
            string name = gameObject.name;
            parent = NGUITransformUtils.FindChildTransform(FXTransitionManager.GetInstance<FXTransitionManager>().FXInterOverlayView.transform, kLEVEL3D);

            if (name != null)
                gameObject.name = name;

            transform.parent = parent;
        }

        perspectiveCamera = NGUITransformUtils.FindChild<Camera>(Camera.main.transform, "OverlayCamera");
        orthoCamera = APIHelper.GetCurrentInterpolatedCamera().GetComponentInChildren<Camera>();
    }

    void Update()
    {
        // localPosition is read as a viewport point of the overlay camera. The ray origin's x and
        // y are then fed to the orthographic camera as viewport coordinates, at distance depth.
        var ray = perspectiveCamera.ViewportPointToRay(transform.localPosition);

        transform.position = orthoCamera.ViewportToWorldPoint(new Vector3(ray.origin.x, ray.origin.y, depth));
    }
}
