using UnityEngine;

[ExecuteInEditMode][RequireComponent(typeof(SpriteCycle))]
public class SpriteCycleParallax : MonoBehaviour {
    public Transform target;

    public Vector2 factor;

    private SpriteCycle spriteCicle; // A reference to next the SpriteCicle component!

    void Awake() {
        // Grab the spriteCicle component so updaates are cheap :)
        spriteCicle = GetComponent<SpriteCycle>();
    }

    /// <summary>
    /// No target? Fall back to the main camera. If there is none, Update does nothing.
    /// </summary>
    void Start() {
        if (!target) {
            // No target defined, so we'll assume the main camera is the target for
            // this method of parallax.
            if (Camera.main) {
                target = Camera.main.transform;
            }
        }
    }

    void Update() {
        if (target && spriteCicle) {
            // Grab the targets current position and multiple it by the factor.
            spriteCicle.position = target.position.x * factor.x;

            Vector3 pos = transform.localPosition;
            // Vertical parallax moves the whole object, not the sprites.
            pos.y = target.position.y * factor.y;
            transform.localPosition = pos;
        }
    }
}
