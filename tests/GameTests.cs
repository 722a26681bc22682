/*
 * Drives the game flow through GameController calls and simulated frames: the start screen with
 * menu ambient and inactive answers, starting play, pausing, continuing, quitting, the menu and
 * area toggles, and a typed key sequence that fills the end texts. Play is timed in stages: the
 * menu clip lingers after play starts, chapter zero's clips begin later, and its answers open only
 * after that.
 */
using UnityEngine;
using Xunit;

public class GameTests
{
    [Fact]
    public void StartScreenPlaysMenuAmbientAndSwitchesAnswersOff()
    {
        Scene scene = Steps.Started();

        Assert.Equal("menu", scene.ambient.clip.name);
        Assert.True(scene.ambient.loop && scene.ambient.isPlaying);
        Assert.All(scene.answers, a => Assert.False(a.GetComponent<BoxCollider2D>().enabled));
        Assert.True(scene.menu.activeSelf);
    }

    [Fact]
    public void PlayHidesMenuThenPlaysChapterZeroOnTheBeatAndEnablesItsAnswers()
    {
        Scene scene = Steps.Started();
        scene.Frames(119);
        scene.gameController.TravelerEnteredPlay(scene.questions[0]);
        scene.Frames(1);

        Assert.False(scene.menu.activeSelf);
        Assert.Equal(0, scene.gameController.currentChapter);
        Assert.True(scene.gameController.isPlaying);
        // Play takes effect at once, but the ambient keeps the menu clip until the further 190
        // frames have passed.
        Assert.Equal("menu", scene.ambient.clip.name);

        scene.Frames(190);
        Assert.Equal("Ambient0", scene.ambient.clip.name);
        Assert.True(scene.ambient.loop);
        Assert.Equal("voix0", scene.voice.clip.name);
        // Chapter zero's voice has started while its answers are still off; they open 180 frames
        // later.
        Assert.False(Steps.Enabled(scene, "Answer0to1"));

        scene.Frames(180);
        Assert.True(Steps.Enabled(scene, "Answer0to1") && Steps.Enabled(scene, "Answer0to16"));
    }

    [Fact]
    public void PauseShowsMenuAndPlaysChapterZero()
    {
        Scene scene = Steps.Playing();
        // Switching to chapter 1 first lets the Ambient0 check below show that pausing goes back
        // to chapter zero instead of keeping the current chapter.
        scene.audio.GetComponent<AudioController>().PlayChapter(1);
        scene.Frames(1);
        scene.gameController.Pause();
        scene.Frames(1);

        Assert.True(scene.menu.activeSelf);
        Assert.False(scene.gameController.isPlaying);
        Assert.Equal("Ambient0", scene.ambient.clip.name);
    }

    [Fact]
    public void ContinueHidesMenuAndResumesTheChapter()
    {
        Scene scene = Steps.Playing();
        scene.gameController.Pause();
        scene.Frames(1);
        scene.gameController.TravelerEnteredContinue();
        scene.Frames(1);

        Assert.False(scene.menu.activeSelf);
        Assert.True(scene.gameController.isPlaying);
        // Because pausing already switched to chapter zero, the resumed chapter still plays
        // Ambient0.
        Assert.Equal("Ambient0", scene.ambient.clip.name);
    }

    [Fact]
    public void QuitEndsTheGame()
    {
        Scene scene = Steps.Started();
        scene.gameController.TravelerEnteredQuit();

        Assert.True(Application.hasQuit);
    }

    [Fact]
    public void MenuAndAreaToggleTheirObjects()
    {
        Scene scene = Steps.Started();
        scene.menu.GetComponent<MenuController>().ExitMenu();
        scene.playableArea.GetComponent<PlayableAreaController>().DisableArea();
        Assert.False(scene.menu.activeSelf || scene.playableArea.activeSelf);

        scene.menu.GetComponent<MenuController>().EnterMenu();
        scene.playableArea.GetComponent<PlayableAreaController>().EnableArea();
        Assert.True(scene.menu.activeSelf && scene.playableArea.activeSelf);
    }

    /// <summary>
    /// The second row puts an X inside the sequence, which breaks it, so both texts stay null.
    /// </summary>
    [Theory]
    [InlineData("MEAN", "...So you do remember...", "Thank you Nyon Switzerland GGJ2019")]
    [InlineData("MEXAN", null, null)]
    public void EndLoopShowsItsTextsOnlyForTheWholeSequence(string keys, string question, string answer)
    {
        Scene scene = Steps.Started();
        foreach (char key in keys)
        {
            // Each letter becomes a KeyCode by its distance from 'A', so 'M' gives 12 and 'A'
            // gives 0, and one frame runs after each press.
            Input.PressKey((KeyCode)(key - 'A'));
            scene.Frames(1);
        }

        Assert.Equal(question, scene.questionText.text);
        Assert.Equal(answer, scene.answerText.text);
    }
}
