using UnityEngine;
using Xunit;

// The tests share the stand-in's static state, so they run one at a time; each Scene resets it.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// What a player does, as the example's commands do it.
/// </summary>
public static class Steps
{
    public static Scene Started()
    {
        Scene scene = new Scene();
        scene.Frames(1);
        return scene;
    }

    public static Scene Playing()
    {
        Scene scene = Started();
        scene.gameController.TravelerEnteredPlay(scene.questions[0]);
        scene.Frames(1);
        return scene;
    }

    // Into Answer0to1's box at (3, 2), up to (2.5, 2.5), and focused there for about 0.6 s.
    public static Scene InFirstAnswer()
    {
        Scene scene = Playing();
        scene.Frames(420);
        scene.Hold(1, 1, 30);
        scene.Frames(30);
        return scene;
    }

    public static bool Enabled(Scene scene, string answer)
    {
        return scene.Answer(answer).GetComponent<BoxCollider2D>().enabled;
    }
}
