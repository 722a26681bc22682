using UnityEngine;

public class PlayableAreaController : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void DisableArea()
    {
        // Turning the object off also disables its child colliders and scripts.
        gameObject.SetActive(false);
    }

    public void EnableArea()
    {
        gameObject.SetActive(true);
    }
}
