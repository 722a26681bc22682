/*
 * Uses two AudioSource components on the same object: the first for looping ambient music, the
 * second for one-shot voice lines. Every public request except StartAmbientMenu starts a coroutine
 * that waits for the next beat window of the ambient clip. The coroutine then loads clips from
 * Resources by path and starts playback. currentChapter records what is playing, so PlayAudio can
 * resume it. Awake must run before any request.
 */
using System.Collections;
using UnityEngine;

public class AudioController : MonoBehaviour
{
    private AudioSource ambientAudioSource;
    private AudioSource voiceAudioSource;

    public readonly int menuChapter = -1;
    public int currentChapter = -1;

    private void Awake() 
    {
        // Needs at least two AudioSource components; with fewer, indexing throws.
        ambientAudioSource = GetComponents<AudioSource>()[0];
        voiceAudioSource = GetComponents<AudioSource>()[1];
    }

    public bool IsPlaying()
    {
        return ambientAudioSource.isPlaying || voiceAudioSource.isPlaying;
    }

    public bool IsNotPlaying()
    {
        return !ambientAudioSource.isPlaying && !voiceAudioSource.isPlaying;
    }

    public bool IsInBeat()
    {
        bool isInBeat = false;
        // Whole seconds times 10 divide by 25 only when the second is a multiple of 5. Time 5.4
        // gives 50 % 25 = 0, which is a beat; time 3.2 gives 30 % 25 = 5, which is not. So the
        // window lasts one second every five.
        if (ambientAudioSource)
            if (Mathf.Floor(ambientAudioSource.time) * 10 % 25 == 0)
                isInBeat = true;

        return isInBeat;
    }

    private void PlayStoryLevel(int chapter)
    {
        
        
        AudioClip ambientClip;
        // These three chapters reuse the menu ambience instead of a numbered file.
        if (chapter == 16 || chapter == 18 ||chapter == 19)
        {
           ambientClip = Resources.Load<AudioClip>("Audio/Ambient/menu");
        }
        else
        {
            ambientClip = Resources.Load<AudioClip>("Audio/Ambient/Ambient" + chapter);
        }


        // A missing voice file makes Resources.Load return null, which takes the log branch below.
        AudioClip voiceClip = Resources.Load<AudioClip>("Audio/Voix/voix" + chapter);

        // Configure ambient
        ambientAudioSource.loop = true;
        ambientAudioSource.clip = ambientClip;
        ambientAudioSource.Play();

        // Configure voice
        if (voiceClip)
        {
            voiceAudioSource.clip = voiceClip;
            voiceAudioSource.PlayOneShot(voiceClip);
        }
        else
        {
                Debug.Log("Did not find any voice clip for this chapter");
        }

        // Stored so PlayAudio can later restart this same chapter.
        currentChapter = chapter;
    }

    private void PlayMenuLevel()
    {
        AudioClip ambientClip = Resources.Load<AudioClip>("Audio/Ambient/menu");

        // Configure ambient
        ambientAudioSource.loop = true;
        ambientAudioSource.clip = ambientClip;
        ambientAudioSource.Play();

        currentChapter = menuChapter;
    }

    public void PlayChapter(int chapter)
    {
        // Looping is turned off while waiting for the beat; PlayStoryLevel or PlayMenuLevel turns
        // it back on.
        ambientAudioSource.loop = false;
        StartCoroutine(MoveToAmbientSound(chapter));
    }

    public void PauseAudio()
    {
        ambientAudioSource.loop = false;
        StartCoroutine(MoveToAmbientSound(0));
    }

    public void PlayMenu()
    {
        ambientAudioSource.loop = false;
        StartCoroutine(MoveToAmbientSound(menuChapter));
    }

    public void PlayAudio()
    {
        ambientAudioSource.loop = false;
        StartCoroutine(MoveToAmbientSound(currentChapter));
    }

    public void RestartAudio()
    {
        // Set before the wait, so a PlayAudio call made in the meantime also resolves to the menu.
        currentChapter = menuChapter;
        StartCoroutine(MoveToAmbientSound(menuChapter));
    }

    public void StartAmbientMenu()
    {
        PlayMenuLevel();
    }
    
    protected IEnumerator MoveToAmbientSound(int chapter)
    {
        // Pending coroutines are never cancelled, so several requests made between beats all run
        // once the beat window arrives.
        yield return new WaitUntil(() => IsInBeat());

        // menuChapter means menu; every other value, including 0, is a story chapter.
        if (chapter != menuChapter)
            PlayStoryLevel(chapter);
        else
            PlayMenuLevel();
    }
}
