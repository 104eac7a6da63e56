/*
 * Plays one looping background track at a time: each public method hands its clip to PlayLoop,
 * which replaces whatever MusicSource was playing.
 */
using UnityEngine;

/// <summary>
/// Plays the looping background tracks: one clip a track.
/// </summary>
public class MusicController : MonoBehaviour
{
    public static MusicController Music;
    public AudioSource MusicSource;

    public AudioClip BG_menuClip;
    public AudioClip BG_play1Clip;
    public AudioClip BG_play2Clip;
    public AudioClip BG_play3Clip;
    public AudioClip BG_play4Clip;
    public AudioClip BG_play5Clip;
    public AudioClip BG_SpinClip;

    void Awake()
    {
        // The static Music points at the last controller to wake.
        Music = this;
        MusicSource = GetComponent<AudioSource>();
    }

    void PlayLoop(AudioClip clip)
    {
        // The clip is swapped before Play, so the new track starts from its beginning.
        MusicSource.clip = clip;
        MusicSource.loop = true;
        MusicSource.Play();
    }

    public void BG_menu()
    {
        PlayLoop(BG_menuClip);
    }

    public void BG_play1()
    {
        PlayLoop(BG_play1Clip);
    }

    public void BG_play2()
    {
        PlayLoop(BG_play2Clip);
    }

    public void BG_play3()
    {
        PlayLoop(BG_play3Clip);
    }

    public void BG_play4()
    {
        PlayLoop(BG_play4Clip);
    }

    public void BG_play5()
    {
        PlayLoop(BG_play5Clip);
    }

    public void BG_Spin()
    {
        PlayLoop(BG_SpinClip);
    }
}
