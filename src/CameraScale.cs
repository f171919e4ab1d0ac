using UnityEngine;

public class CameraScale : MonoBehaviour
{
    public float targetRatio = 16f / 9f;

    /// <summary>
    /// The aspect is forced once at start. Later screen size changes are not followed.
    /// </summary>
    void Start()
    {
        // Instantiate Camera
        Camera camera = GetComponent<Camera>();

        // Set Camera's Aspect Ratio to Target Screen Resolution
        camera.aspect = targetRatio;
    }

    void Update()
    {

    }
}
