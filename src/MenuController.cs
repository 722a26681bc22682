/*
 * Shows or hides its own GameObject on request, caching its Canvas on Awake.
 */
using UnityEngine;

public class MenuController : MonoBehaviour
{
    private Canvas canvas;

    void Awake()
    {
        canvas = GetComponent<Canvas>();
    }

    public void ExitMenu()
    {
        gameObject.SetActive(false);
    }

    public void EnterMenu()
    {
        gameObject.SetActive(true);
    }
}
