/*
 * Faces the object left or right from the sign of horizontal input and sends the input's magnitude
 * to the animator.
 */
using UnityEngine;

public class CharacterMotion : MonoBehaviour {
    Animator animator;

    void Start () {
        animator = GetComponent<Animator>();
    }
	
    void Update () {
        float h = Input.GetAxis("Horizontal");
        Vector3 eulerAngles = transform.localEulerAngles;

        // Zero input leaves the current yaw, so the character keeps facing its last direction.
        if (h < 0) {
            eulerAngles.y = 180;
        } else if (h > 0) {
            eulerAngles.y = 0;
        }

        transform.localRotation = Quaternion.Euler(eulerAngles);

        animator.SetFloat("Forward", Mathf.Abs(h));
    }
}
