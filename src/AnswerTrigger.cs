/*
 * Each frame this checks whether the traveler is inside this object's box collider, or is already
 * moving under this trigger's own id. While the traveler stays inside, focus time builds up and
 * the object slowly grows. Once focus passes the threshold, the playable area is hidden and the
 * traveler is moved in steps toward the centre of the next question's box. When the controller
 * reports the move is over, the area is recentred on that box and shown again, and GameController
 * is handed that box's Question. Leaving the box resets focus and scale.
 */
using UnityEngine;
using UnityEngine.UI;

public class AnswerTrigger : MonoBehaviour
{
    /// <summary>
    /// Must carry a BoxCollider2D, and a Question component for the arrival call; Start reads the
    /// collider unconditionally.
    /// </summary>
    public GameObject nextQuestion;

    private GameObject player;
    private GameObject playableArea;
    
    private BoxCollider2D positionAnswer;
    private Vector3 minBounds;
    private Vector3 maxBounds;

    private BoxCollider2D nextQuestionBox;
    private Vector3 nextQuestionMinBounds;
    private Vector3 nextQuestionMaxBounds;
    private Vector3 nextQuestionCanvasMinBounds;
    private Vector3 nextQuestionCanvasMaxBounds;
    private Vector3 nextQuestionCenterBounds;

    private TravelerController playerController;
    private GameController gameController;

    private Vector3 initialScale;

    /// <summary>
    /// Speed in units per second, scaled by frame time into the step handed to MoveToQuestion.
    /// </summary>
    private float travelSpeedModified = 10f;

    private float focusTime = 0f;
    /// <summary>
    /// Seconds of hovering needed; with 1 the jump begins on the first frame after more than one
    /// second inside.
    /// </summary>
    private float focusNeededToJump = 1f;
    /// <summary>
    /// Growth per second added to x and y scale while hovering, so roughly +0.3 by the time a jump
    /// starts.
    /// </summary>
    private float scaleMultiplier = 0.3f;

    // Start is called before the first frame update
    void Start()
    {
        // Objects are located by scene name, so renaming "Traveler" or "PlayableArea" breaks the
        // lookup.
        player = GameObject.Find("Traveler");

        if (player)
            playerController = player.GetComponent<TravelerController>();

        playableArea = GameObject.Find("PlayableArea");
        gameController = FindObjectOfType<GameController>();


        // Missing dependencies are only logged; Update still dereferences them every frame.
        if (!player || !playerController || !playableArea)
        {
            Debug.Log("FAILED TO LOAD ANSWER TRIGGER DEPENDENCIES");
        }

        positionAnswer = GetComponent<BoxCollider2D>();
        nextQuestionBox = nextQuestion.GetComponent<BoxCollider2D>();

        // Captured once so every reset returns to the scene-authored scale, not a grown one.
        initialScale = gameObject.transform.localScale;
    }

    // Update is called once per frame
    void Update()
    {
        minBounds = positionAnswer.bounds.min;
        maxBounds = positionAnswer.bounds.max;

        nextQuestionMinBounds = nextQuestionBox.bounds.min;
        nextQuestionMaxBounds = nextQuestionBox.bounds.max;

        nextQuestionMinBounds = nextQuestionBox.bounds.min;
        nextQuestionMaxBounds = nextQuestionBox.bounds.max;
        nextQuestionCenterBounds = nextQuestionBox.bounds.center;

        Vector2 playerPosition = player.transform.position;

        

        // The bounds test uses strict comparisons on x and y only. With min (0,0) and max (2,2), a
        // player at (1,1) passes, while one at (2,1) fails the max check. The instance-id clause
        // keeps an ongoing move alive after the traveler has left this box, but only for the
        // trigger that started it.
        if ((minBounds.x < playerPosition.x && minBounds.y < playerPosition.y) || (playerController.IsMoving() && playerController.GetAnswerId() == GetInstanceID()))
        {
            if ((maxBounds.x > playerPosition.x && maxBounds.y > playerPosition.y) || (playerController.IsMoving() && playerController.GetAnswerId() == GetInstanceID()))
            {
      
                if (focusTime > focusNeededToJump)
                {
                    playableArea.SetActive(false);

                    // At 60 fps this is about 10 / 60 ≈ 0.17 units per frame.
                    float step = travelSpeedModified * Time.deltaTime;

                    Vector3 destination = new Vector3(nextQuestionCenterBounds.x, nextQuestionCenterBounds.y, nextQuestionCenterBounds.z);
                
                    // This trigger's instance id is passed so later frames can recognise the move
                    // as its own through GetAnswerId.
                    playerController.MoveToQuestion(player.transform.position, destination, step, GetInstanceID());

                    // Arrival is judged by the controller's moving flag, checked right after this
                    // frame's step.
                    if (!playerController.IsMoving())
                    {
                        // Midpoint of the next box, e.g. min x 4 and max x 8 give x 6; z comes
                        // from this trigger, not the box.
                        playableArea.transform.position = new Vector3(
                        nextQuestionMinBounds.x + ((nextQuestionMaxBounds.x - nextQuestionMinBounds.x) / 2),
                        nextQuestionMinBounds.y + ((nextQuestionMaxBounds.y - nextQuestionMinBounds.y) / 2),
                        transform.position.z);

                        playableArea.SetActive(true);
                        gameController.TravelerEnteredAnswer(nextQuestion.GetComponent<Question>());
                    }

                    // Reset on every frame of the jump, so the hover growth disappears as soon as
                    // travel starts.
                    transform.localScale = initialScale;
                }
                else
                {
                    focusTime += Time.deltaTime;

                    Vector3 ts = gameObject.transform.localScale;
                    gameObject.transform.localScale = new Vector3(ts.x + (scaleMultiplier * Time.deltaTime), ts.y + (scaleMultiplier * Time.deltaTime), ts.z);
                }
            }
            else
            {
                // Inside on the min side but past max: focus is lost and the object shrinks back
                // at once.
                focusTime = 0f;
                transform.localScale = initialScale;
            }

        }
        else
        {
            focusTime = 0f;
            transform.localScale = initialScale;
        }

    }
}
