using UnityEngine;

public class TravelerController : MonoBehaviour
{
    public float walkingSpeed = 5f;

    private bool isMoving = false;
    private int answerId;

    // Update is called once per frame
    void Update()
    {
        // The player walks only while no trip to a question is under way.
        if (!isMoving)
        {
            Vector3 walk = new Vector3(Input.GetAxis("Horizontal"), Input.GetAxis("Vertical"), 0f);
            transform.position = transform.position + walk * (walkingSpeed * Time.deltaTime);
        }
    }

    /// <summary>
    /// Moves one step toward the destination; the answer id ties the trip to the trigger that
    /// started it.
    /// </summary>
    public void MoveToQuestion(Vector3 position, Vector3 destination, float step, int answerId)
    {
        transform.position = Vector3.MoveTowards(position, destination, step);
        this.answerId = answerId;
        isMoving = transform.position != destination;
    }

    public bool IsMoving()
    {
        return isMoving;
    }

    public int GetAnswerId()
    {
        return answerId;
    }
}
