/*
 * Tests the traveler's walking and facing, and the answer focus that sends it to the next
 * question. Focusing enlarges the answer. During the trip the playable area is off and the
 * traveler moves at a fixed speed. On arrival the area is rebuilt at the new spot, and later
 * frames switch the chapter's clips and answers. Leaving a box early, or standing in a disabled
 * answer, starts nothing.
 */
using UnityEngine;
using Xunit;

public class TravelTests
{
    [Fact]
    public void WalkMovesAndTurnsTheTraveler()
    {
        Scene scene = Steps.Started();
        scene.Hold(-1, 1, 12);
        Animator animator = scene.traveler.GetComponent<Animator>();

        // Twelve frames of held input move the traveler one unit on each axis, and leftward input
        // turns it to 180 degrees.
        Assert.Equal(new Vector3(-1, 1, 0), scene.traveler.transform.position);
        Assert.Equal(180f, scene.traveler.transform.localEulerAngles.y);
        Assert.Equal(1f, animator.GetFloat("Forward"));

        scene.Frames(1);
        // With no input the facing is kept and Forward drops to 0; a rightward push then turns it
        // back to 0.
        Assert.Equal(180f, scene.traveler.transform.localEulerAngles.y);
        Assert.Equal(0f, animator.GetFloat("Forward"));
        scene.Hold(0.5f, 0, 1);
        Assert.Equal(0f, scene.traveler.transform.localEulerAngles.y);
    }

    [Fact]
    public void AnswerTakenTravelsToTheNextQuestionAndSwitchesItsChapter()
    {
        Scene scene = Steps.InFirstAnswer();
        Assert.True(scene.Answer("Answer0to1").transform.localScale.x > 1.1f);

        scene.Frames(60);
        Assert.False(scene.playableArea.activeSelf);
        Vector3 stepStart = scene.traveler.transform.position;
        scene.Hold(-1, 0, 1);
        // During the trip, one frame of held input covers exactly 10 units per second times
        // FrameTime.
        Assert.Equal(10f * Scene.FrameTime, (scene.traveler.transform.position - stepStart).magnitude, 4);

        scene.Frames(120);
        Assert.Equal(new Vector3(20, 10, 0), scene.traveler.transform.position);
        Assert.True(scene.playableArea.activeSelf);
        Assert.Equal(new Vector3(20, 10, 0), scene.playableArea.transform.position);
        Assert.Equal(1f, scene.Answer("Answer0to1").transform.localScale.x);

        scene.Frames(600);
        Assert.Equal("Ambient1", scene.ambient.clip.name);
        Assert.Equal("voix1", scene.voice.clip.name);
        Assert.Equal(1, scene.gameController.currentChapter);
        Assert.True(Steps.Enabled(scene, "Answer1to16"));
        Assert.False(Steps.Enabled(scene, "Answer0to1") || Steps.Enabled(scene, "Answer0to16"));
    }

    [Fact]
    public void LeavingTheBoxBeforeASecondResetsFocusAndSize()
    {
        Scene scene = Steps.InFirstAnswer();
        scene.Hold(1, 1, 12);
        Assert.Equal(1f, scene.Answer("Answer0to1").transform.localScale.x);

        scene.Hold(-1, -1, 12);
        scene.Frames(30);
        // Leaving took the traveler to (3.5, 3.5), and walking back returns it to (2.5, 2.5),
        // where it stays because the focus was reset.
        Assert.Equal(new Vector3(2.5f, 2.5f, 0), scene.traveler.transform.position);
    }

    [Fact]
    public void DisabledAnswerNeverGainsFocus()
    {
        Scene scene = Steps.Started();
        // At one twelfth of a unit per frame, 30 frames reach (2.5, 2.5), inside Answer0to1's box,
        // while the answers are still off.
        scene.Hold(1, 1, 30);
        scene.Frames(90);

        Assert.Equal(1f, scene.Answer("Answer0to1").transform.localScale.x);
        Assert.Equal(new Vector3(2.5f, 2.5f, 0), scene.traveler.transform.position);
    }
}
