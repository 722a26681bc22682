/*
 * Each frame moves the camera part of the way toward a follow target, keeping the camera's own z.
 * It also stores the min and max corners of a bounding box collider. Boundaries supplies that
 * collider through SetBounds, and Update looks for a Boundaries object when none is set.
 */
using UnityEngine;

public class CameraController : MonoBehaviour
{
    public GameObject followTarget;
    private Vector3 targetPos;
    public float moveSpeed;

    public BoxCollider2D boundBox;
    private Vector3 minBounds;
    private Vector3 maxBounds;

    private Camera theCamera;
    private float halfHeight;
    private float halfWidth;

    void Awake()
    {
        // Runs before any Start, so boundBox must already be assigned in the inspector here.
        minBounds = boundBox.bounds.min;
        maxBounds = boundBox.bounds.max;

        theCamera = GetComponent<Camera>();
        halfHeight = theCamera.orthographicSize;
        // An orthographic size of 5 on a 1920×1080 screen gives a half width of 5 × 1920 / 1080 ≈
        // 8.89.
        halfWidth = halfHeight * Screen.width / Screen.height;
    }

    // Update is called once per frame
    void Update()
    {
        targetPos = new Vector3(followTarget.transform.position.x, followTarget.transform.position.y, transform.position.z);
        // Moves moveSpeed × deltaTime of the remaining gap; with moveSpeed 2 at 60 fps that is
        // about 3.3% per frame.
        transform.position = Vector3.Lerp(transform.position, targetPos, moveSpeed * Time.deltaTime);
        
        if(boundBox == null)
        {
            boundBox = FindObjectOfType<Boundaries>().GetComponent<BoxCollider2D>();
            minBounds = boundBox.bounds.min;
            maxBounds = boundBox.bounds.max;
        }    


    }



    public void SetBounds(BoxCollider2D newBounds)
    {
        boundBox = newBounds;    
        minBounds = boundBox.bounds.min;
        maxBounds = boundBox.bounds.max;
    }
}
