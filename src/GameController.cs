/*
 * Runs the game's flow as the traveler enters play, continue, answer and quit targets, and drives
 * the menu and audio controllers to match. Start plays the menu ambience and turns off the answer
 * colliders. Entering play sets chapter 0 and records the starting question. After a delay, the
 * answer colliders of the current question are enabled. Entering an answer starts that question's
 * chapter audio at once, then after the same delay moves the enabled colliders from the current
 * question to the next one. currentQuestion is shared by both coroutines, so TravelerEnteredPlay
 * must run before any answer switch.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class GameController : MonoBehaviour
{
    private readonly string CHAPTERS_PATH_FILE_NAME = "Story/chaptersMindMap";
    private readonly string AMBIENT_AUDIO_PATH = "Audio/Ambient/Ambient";
    private readonly string VOICE_AUDIO_PATH = "Audio/Voice/voix";
    /// <summary>
    /// True after Play or Continue and false after Pause.
    /// </summary>
    public bool isPlaying = false;
    /// <summary>
    /// Tells the first Play, which starts chapter 0 audio, apart from later Plays, which resume the
    /// current audio.
    /// </summary>
    public bool startedGame = false;
    [SerializeField]
    public Dictionary<int, Chapter> chapters;
    public AudioController audioController;
    public MenuController menuController;
    public TravelerController travelerController;
    /// <summary>
    /// Stays -1 until Play sets it to 0; after each answer switch it holds the question's id.
    /// </summary>
    public int currentChapter = -1;
    /// <summary>
    /// Used by both coroutines; with 6 seconds, answers become selectable 6 seconds after entering
    /// play or an answer.
    /// </summary>
    public float waitForSwitchQuestionsRenderInSeconds = 6.0f;
    private Question currentQuestion;


    void Awake()
    {
        chapters = new Dictionary<int, Chapter>();
    }

    private void Start()
    {
        // Start ambient sound "waiting screen"
         audioController.StartAmbientMenu();

        // Answers must not be selectable on the waiting screen; the coroutines re-enable them one
        // question at a time.
        GameObject[] answersToDisable = GameObject.FindGameObjectsWithTag("Answer");
        foreach (GameObject obj in answersToDisable)
        {
            BoxCollider2D boxCollider = obj.GetComponent<BoxCollider2D>();
            boxCollider.enabled = false;
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (this.isPlaying)
        {
        }
    }

    private void Play()
    {
        ResetWorld();
        menuController.ExitMenu();
        currentChapter = 0;
        if (startedGame == false)
        {
            audioController.PlayChapter(currentChapter);
            startedGame = true;
        }
        else
        {
            audioController.PlayAudio();
        }

        isPlaying = true;
    }

    public void TravelerEnteredPlay(Question question)
    {
        Play();
        // Must be set before the coroutine's delay ends, because it reads currentQuestion
        // afterwards.
        currentQuestion = question;

        // Wait before switching answers collider, let the render elements finished to display

        StartCoroutine(EnableZeroQuestion());
    }

    private void Continue()
    {
        menuController.ExitMenu();
        audioController.PlayAudio();
        isPlaying = true;
    }
    public void TravelerEnteredContinue()
    {
        Continue();
    }
    public void TravelerEnteredAnswer(Question nextQuestion)
    {
        // The question id also selects the chapter audio, which starts right away while the
        // collider swap waits.
        audioController.PlayChapter(nextQuestion.id);

        // Wait before switching answers collider, let the render elements finished to display
        StartCoroutine(SwitchChapterQuestions(nextQuestion));

        if (nextQuestion.id == 16 || nextQuestion.id == 16)
        {
        }
    }

    public void TravelerEnteredAnswer(Answer answer)
    {
    }

    /// <summary>
    /// Continue undoes each of these three steps.
    /// </summary>
    public void Pause()
    {
        menuController.EnterMenu();
        audioController.PauseAudio();
        isPlaying = false;
    }
    public void TravelerEnteredQuit()
    {
        Application.Quit();
    }

    private IEnumerator SwitchChapterQuestions(Question nextQuestion)
    {
        yield return new WaitForSeconds(waitForSwitchQuestionsRenderInSeconds);
        Debug.Log("currentQuestion " + currentQuestion.GetInstanceID());
        Debug.Log("nextQuestion " + nextQuestion.GetInstanceID());
        // Disable current question answers collider
        BoxCollider2D[] currentAnswersBoxColliders = currentQuestion.gameObject.GetComponentsInChildren<BoxCollider2D>(true);
        foreach (BoxCollider2D bc in currentAnswersBoxColliders)
        {
            bc.enabled = false;
        }

        // Enable next question answers collider
        BoxCollider2D[] nextAnswersBoxColliders = nextQuestion.gameObject.GetComponentsInChildren<BoxCollider2D>(true);
        foreach (BoxCollider2D bc in nextAnswersBoxColliders)
        {
            bc.enabled = true;
        }

        // Updated after the swap so that the next switch disables this question's answers.
        currentQuestion = nextQuestion;
        this.currentChapter = nextQuestion.id;
    }

    private void ResetWorld()
    {
        GameObject[] answers = GameObject.FindGameObjectsWithTag("Answer");
        GameObject[] questions = GameObject.FindGameObjectsWithTag("Question");
    }

    IEnumerator EnableZeroQuestion()
    {
        yield return new WaitForSeconds(waitForSwitchQuestionsRenderInSeconds);
        // Enable current question answers collider
        BoxCollider2D[] currentAnswersBoxColliders = currentQuestion.gameObject.GetComponentsInChildren<BoxCollider2D>();
        foreach (BoxCollider2D bc in currentAnswersBoxColliders)
        {
            bc.enabled = true;
        }
    }
}
