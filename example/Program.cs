/*
 * Drives the scene from standard input as a text console. Main builds a Scene, runs one frame so
 * every script gets its Awake and Start, and prints the state line. Each typed line then goes to
 * Run: if Run returns true, it has already stepped frames and the new state is printed; if it
 * returns false, the command list is printed instead. The loop ends at end of input or once the
 * game has called Application.Quit.
 */
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

/// <summary>
/// Does the engine's part: loads the scene, reads one typed command a line, runs the frames and
/// prints one line of what the screen shows.
/// </summary>
public static class Program
{
    private const string Commands = "commands: wait N | hold H V N | key K | play | pause | continue | quit";

    public static void Main()
    {
        Scene scene = new Scene();
        scene.Frames(1);
        Console.WriteLine(Shown(scene));

        string line;
        // hasQuit is checked before the next read, so the state line of the frame that quit is
        // still printed before the loop ends.
        while (!Application.hasQuit && (line = Console.ReadLine()) != null)
        {
            // RemoveEmptyEntries lets extra spaces pass, and a blank line gives an empty array,
            // which Run treats as an unknown command.
            if (Run(scene, line.Split(' ', StringSplitOptions.RemoveEmptyEntries)))
                Console.WriteLine(Shown(scene));
            else
                Console.WriteLine(Commands);
        }
    }

    private static bool Run(Scene scene, string[] w)
    {
        CultureInfo c = CultureInfo.InvariantCulture;
        int n;
        float h, v;
        GameController game = scene.gameController;
        // Each guard checks the word count and parses the arguments; a failed parse falls to
        // default, so "wait x" or "hold 1 0" prints the command list.
        switch (w.Length > 0 ? w[0] : "")
        {
            // wait and hold return at once because they run their own frames; a count of zero or
            // less runs none and just reprints the state.
            case "wait" when w.Length == 2 && int.TryParse(w[1], out n):
                scene.Frames(n);
                return true;
            // The invariant culture makes "hold 0.5 0 30" mean half right for 30 frames on any
            // locale.
            case "hold" when w.Length == 4 && float.TryParse(w[1], NumberStyles.Float, c, out h) && float.TryParse(w[2], NumberStyles.Float, c, out v) && int.TryParse(w[3], out n):
                scene.Hold(h, v, n);
                return true;
            // The key counts as down for the frame below only, since the end of each frame clears
            // pressed keys.
            case "key" when w.Length == 2 && Enum.IsDefined(typeof(KeyCode), w[1]):
                Input.PressKey(Enum.Parse<KeyCode>(w[1]));
                break;
            case "play":
                game.TravelerEnteredPlay(scene.questions[0]);
                break;
            case "pause":
                game.Pause();
                break;
            case "continue":
                game.TravelerEnteredContinue();
                break;
            case "quit":
                game.TravelerEnteredQuit();
                break;
            default:
                return false;
        }
        scene.Frames(1);
        return true;
    }

    private static string Shown(Scene scene)
    {
        Transform traveler = scene.traveler.transform;
        Transform area = scene.playableArea.transform;
        AudioSource ambient = scene.ambient;
        // Only answers whose trigger box is still enabled are listed, each with its horizontal
        // scale, as in "Answer0to1 x1.00".
        string answers = string.Join(", ", scene.answers.Where(a => a.GetComponent<BoxCollider2D>().enabled)
            .Select(a => a.name + " x" + F(a.transform.localScale.x)));
        return string.Format(CultureInfo.InvariantCulture,
            "t {0:0.00} | traveler {1} facing {2} forward {3} | camera {4} | menu {5} | area {6} {7} | chapter {8} | ambient {9} {10} | voice {11} | answers [{12}] | end \"{13}\" \"{14}\" | strip {15} | far {16} near {17} | shadow {18}",
            Time.time, traveler.position, traveler.localEulerAngles.y, F(scene.traveler.GetComponent<Animator>().GetFloat("Forward")),
            scene.mainCamera.transform.position, scene.menu.activeSelf ? "on" : "off",
            scene.playableArea.activeSelf ? "on" : "off", area.position, scene.gameController.currentChapter,
            ambient.clip ? ambient.clip.name : "-", ambient.isPlaying ? "playing" : "stopped",
            scene.voice.clip ? scene.voice.clip.name : "-", answers, scene.questionText.text, scene.answerText.text,
            F(scene.ground.GetComponent<SpriteCycle>().spriteRenderers[0].transform.localPosition.x), F(scene.far.transform.position.x),
            F(scene.near.transform.position.x), scene.shadow.transform.position);
    }

    /// <summary>
    /// Two decimals in the invariant culture, so 0.5 prints as 0.50 on any machine.
    /// </summary>
    private static string F(float f)
    {
        return f.ToString("0.00", CultureInfo.InvariantCulture);
    }
}
