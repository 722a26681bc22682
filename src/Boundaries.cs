using UnityEngine;

public class Boundaries : MonoBehaviour
{
    private BoxCollider2D bounds;
    private CameraController theCamera;

    // Start is called before the first frame update
    void Start()
    {
        if (isActiveAndEnabled)
        {
            bounds = GetComponent<BoxCollider2D>();
            // Takes the first CameraController found; needs a BoxCollider2D on this object and a
            // camera controller in the scene.
            theCamera = FindObjectOfType<CameraController>();

            theCamera.SetBounds(bounds);
        }
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
