/*
 * Each frame, shifts every background by this object's movement since the last frame, scaled by
 * that background's negated z over smoothing.
 */
using UnityEngine;

public class Parallaxing : MonoBehaviour
{
    public Transform[] backgrounds;
    private float[] parallaxScales;
    public float smoothing = 400f;

    private Vector3 previousCameraPosition;

    // Start is called before the first frame update
    void Start()
    {
        previousCameraPosition = transform.position;

        parallaxScales = new float[backgrounds.Length];
        for(int i = 0; i < parallaxScales.Length; i++)
        {
            // A z of -20 gives a scale of 20; a z of 10 gives -10, which moves that layer against
            // the motion.
            parallaxScales[i] = backgrounds[i].position.z*-1;
        }
    }

    // Update is called once per frame
    void Update()
    {        
        for (int i = 0; i < backgrounds.Length; i++)
        {
            // Moving +1 in x gives -1 here. With a scale of 20 / 400 = 0.05, parallax.x is -0.05,
            // and subtracting it moves the layer +0.05, trailing the movement.
            Vector3 parallax = (previousCameraPosition - transform.position) * (parallaxScales[i] / smoothing);

            backgrounds[i].position = new Vector3(backgrounds[i].position.x - parallax.x, backgrounds[i].position.y - parallax.y, backgrounds[i].position.z);
        }
        
        // Must follow the loop, so the next frame measures only its own movement.
        previousCameraPosition = transform.position;
        
    }
}
