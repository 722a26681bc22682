/*
 * xUnit checks of the audio controller. Each test starts a scene, calls the controller, runs
 * frames so the scripts react, and then reads the controller or the scene's two audio sources.
 */
using System;
using System.IO;
using Xunit;

public class AudioTests
{
    [Fact]
    public void ChapterAudioPlaysAmbientAndVoiceThenRestartAndPlayMenuGoToTheMenu()
    {
        Scene scene = Steps.Started();
        AudioController audio = scene.audio.GetComponent<AudioController>();
        audio.PlayChapter(1);
        scene.Frames(1);

        Assert.Equal("Ambient1", scene.ambient.clip.name);
        Assert.Equal("voix1", scene.voice.clip.name);
        Assert.Equal(1, audio.currentChapter);
        Assert.True(audio.IsPlaying() && !audio.IsNotPlaying());

        audio.RestartAudio();
        // currentChapter is already -1 straight after the call, while the clip change is checked
        // only after a frame has run.
        Assert.Equal(-1, audio.currentChapter);
        scene.Frames(1);
        Assert.Equal("menu", scene.ambient.clip.name);

        audio.PlayChapter(1);
        scene.Frames(1);
        audio.PlayMenu();
        scene.Frames(1);
        Assert.Equal("menu", scene.ambient.clip.name);
    }

    [Fact]
    public void BeatIsAFlooredTimeMultipleOfFive()
    {
        Scene scene = Steps.Started();
        AudioController audio = scene.audio.GetComponent<AudioController>();
        scene.Frames(317);
        Assert.True(audio.IsInBeat());

        scene.Frames(276);
        Assert.False(audio.IsInBeat());
    }

    [Fact]
    public void ChapterSixteenTakesMenuAmbientAndLogsItsMissingVoice()
    {
        Scene scene = Steps.Started();
        StringWriter log = new StringWriter();
        // Debug.Log writes to the console here, so redirecting console output captures the
        // missing-voice message.
        Console.SetOut(log);
        scene.audio.GetComponent<AudioController>().PlayChapter(16);
        scene.Frames(1);

        Assert.Equal("menu", scene.ambient.clip.name);
        Assert.True(scene.ambient.loop);
        Assert.Contains("Did not find any voice clip for this chapter", log.ToString());
    }
}
