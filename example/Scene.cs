/*
 * Builds the whole scene in code and lets the example and the tests step it. The constructor
 * resets the host, creates every object with its components, and wires the references that the
 * scripts read. Frames and Hold then advance the shared host clock frame by frame. The public
 * fields let callers read back positions, texts and audio.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The scene that the engine would load, laid out in code, with the fields an inspector would set.
/// </summary>
public class Scene
{
    /// <summary>
    /// One frame at 60 frames a second, so Frames(60) moves Time.time on by one second.
    /// </summary>
    public const float FrameTime = 1f / 60f;

    public readonly GameObject traveler, shadow, mainCamera, far, near, playableArea, menu, audio, ground;
    public readonly GameController gameController;
    public readonly Question[] questions;
    public readonly AnswerTrigger[] answers;
    public readonly Text questionText, answerText;

    public Scene()
    {
        // This must come first. It clears the host's object list, coroutines, input, quit flag and
        // clock, and every GameObject made below joins that list, so a new Scene replaces the last
        // one instead of adding to it.
        Host.Reset();

        traveler = Make("Traveler", 0, 0, 0);
        traveler.AddComponent<TravelerController>();
        traveler.AddComponent<CharacterMotion>();
        traveler.AddComponent<Animator>();
        shadow = Make("Shadow", 0, 0, 0);
        Follow follow = shadow.AddComponent<Follow>();
        follow.target = traveler.transform;
        // The shadow keeps one unit below the traveler.
        follow.offset = new Vector3(0, -1, 0);

        playableArea = Make("PlayableArea", 0, 0, 0);
        BoxCollider2D areaBox = Box(playableArea, 8, 6);
        playableArea.AddComponent<PlayableAreaController>();
        playableArea.AddComponent<Boundaries>();

        far = Make("Far", 0, 0, 40);
        near = Make("Near", 0, 0, 20);
        mainCamera = Make("Main Camera", 0, 0, -10);
        // The tag is what lets Camera.main find this camera.
        mainCamera.tag = "MainCamera";
        mainCamera.AddComponent<Camera>();
        CameraController cameraController = mainCamera.AddComponent<CameraController>();
        cameraController.followTarget = traveler;
        cameraController.moveSpeed = 2;
        // The camera is bounded by the playable area's 8 by 6 box.
        cameraController.boundBox = areaBox;
        mainCamera.AddComponent<Parallaxing>().backgrounds = new[] { far.transform, near.transform };

        // Question ids 0, 1 and 16 sit at (0, 0), (20, 10) and (40, 0), each with its own 8 by 6
        // box.
        questions = new[] { MakeQuestion(0, 0, 0), MakeQuestion(1, 20, 10), MakeQuestion(16, 40, 0) };
        // Each answer is a child of its question at a local offset, so Answer1to16 lands at (23,
        // 12) in the world; the last argument is the question it leads to.
        answers = new[]
        {
            MakeAnswer("Answer0to1", questions[0], 3, 2, questions[1]),
            MakeAnswer("Answer0to16", questions[0], 3, -2, questions[2]),
            MakeAnswer("Answer1to16", questions[1], 3, 2, questions[2]),
            MakeAnswer("Answer16to0", questions[2], 3, 2, questions[0]),
        };

        menu = Make("Menu", 0, 0, 0);
        menu.AddComponent<Canvas>();
        audio = Make("Audio", 0, 0, 0);
        AudioController audioController = audio.AddComponent<AudioController>();
        // The first AudioSource added is the ambient and the second is the voice, and the ambient
        // and voice properties depend on this order.
        audio.AddComponent<AudioSource>();
        audio.AddComponent<AudioSource>();
        gameController = Make("GameController", 0, 0, 0).AddComponent<GameController>();
        gameController.audioController = audioController;
        gameController.menuController = menu.AddComponent<MenuController>();
        gameController.travelerController = traveler.GetComponent<TravelerController>();

        EndLoop endLoop = Make("EndLoop", 0, 0, 0).AddComponent<EndLoop>();
        endLoop.questionText = Make("QuestionText", 0, 0, 0);
        endLoop.answerText = Make("AnswerText", 0, 0, 0);
        questionText = endLoop.questionText.AddComponent<Text>();
        answerText = endLoop.answerText.AddComponent<Text>();

        // The ground sits four units down, with three 4 by 1 sprite strips as children that the
        // SpriteCycle holds in order.
        ground = Make("Ground", 0, -4, 0);
        SpriteCycle cycle = ground.AddComponent<SpriteCycle>();
        for (int i = 0; i < 3; i++)
        {
            SpriteRenderer strip = Make("Ground" + i, 0, 0, 0, ground.transform).AddComponent<SpriteRenderer>();
            strip.sprite = new Sprite(4, 1);
            cycle.spriteRenderers.Add(strip);
        }
        ground.AddComponent<SpriteCycleParallax>().factor = new Vector2(0.5f, 0);
    }

    public AudioSource ambient => audio.GetComponents<AudioSource>()[0];
    public AudioSource voice => audio.GetComponents<AudioSource>()[1];

    /// <summary>
    /// Throws if no answer has that name.
    /// </summary>
    public AnswerTrigger Answer(string name) => answers.First(a => a.name == name);

    public void Frames(int count)
    {
        for (int i = 0; i < count; i++)
            Host.RunFrame(FrameTime);
    }

    /// <summary>
    /// Axes stay set across frames, so they are zeroed after the count; otherwise the input would
    /// go on being read in later frames.
    /// </summary>
    public void Hold(float h, float v, int count)
    {
        Input.SetAxis("Horizontal", h);
        Input.SetAxis("Vertical", v);
        Frames(count);
        Input.SetAxis("Horizontal", 0);
        Input.SetAxis("Vertical", 0);
    }

    private static GameObject Make(string name, float x, float y, float z, Transform parent = null)
    {
        GameObject obj = new GameObject(name);
        // The parent is set before the position, so x, y and z are local to the parent.
        obj.transform.SetParent(parent);
        obj.transform.localPosition = new Vector3(x, y, z);
        return obj;
    }

    private static BoxCollider2D Box(GameObject obj, float width, float height)
    {
        BoxCollider2D box = obj.AddComponent<BoxCollider2D>();
        box.size = new Vector2(width, height);
        return box;
    }

    private Question MakeQuestion(int id, float x, float y)
    {
        GameObject obj = Make("Question" + id, x, y, 0);
        obj.tag = "Question";
        Box(obj, 8, 6);
        Question question = obj.AddComponent<Question>();
        question.id = id;
        question.text = "Question " + id;
        return question;
    }

    private AnswerTrigger MakeAnswer(string name, Question question, float x, float y, Question next)
    {
        GameObject obj = Make(name, x, y, 0, question.transform);
        obj.tag = "Answer";
        Box(obj, 2, 2);
        AnswerTrigger trigger = obj.AddComponent<AnswerTrigger>();
        trigger.nextQuestion = next.gameObject;
        return trigger;
    }
}
