/*
 * Plays short sounds on one AudioSource: each public method passes its own clip to PlayOneShot, so
 * sounds overlap instead of cutting each other off. Other scripts reach it through the static
 * Sound, e.g. Player2D plays DisactiveButtonSound when no bomb is left.
 */
using UnityEngine;

/// <summary>
/// Plays the game's one-shot sounds: one clip a sound.
/// </summary>
public class SoundController : MonoBehaviour
{
    /// <summary>
    /// Set in Awake; the last controller to wake is the one used.
    /// </summary>
    public static SoundController Sound;
    /// <summary>
    /// Taken from the object's own AudioSource in Awake, so that component has to be on the same
    /// object.
    /// </summary>
    public AudioSource SoundSource;

    /// <summary>
    /// Each clip field is named after its method plus "Clip"; GameScene's Clips strips that ending
    /// to name the blank clips.
    /// </summary>
    public AudioClip PopupShowClip;
    public AudioClip NewBestClip;
    public AudioClip ClickBtnClip;
    public AudioClip WaitCloseClip;
    public AudioClip WaitOpenClip;
    public AudioClip SoundGetReadyClip;
    public AudioClip SoundGoClip;
    public AudioClip EnemyBreathClip;
    public AudioClip SpecialWeaponSoundClip;
    public AudioClip EnemyDam1Clip;
    public AudioClip EnemyDam2Clip;
    public AudioClip EnemyDam3Clip;
    public AudioClip EnemyDeathClip;
    public AudioClip ItemBombClip;
    public AudioClip ItemshotGunClip;
    public AudioClip ItemlongGunClip;
    public AudioClip ActiveBombClip;
    public AudioClip HitEnemyClip;
    public AudioClip DropBombClip;
    public AudioClip DisactiveButtonSoundClip;
    public AudioClip CameraSoundClip;

    void Awake()
    {
        Sound = this;
        SoundSource = GetComponent<AudioSource>();
    }

    public void PopupShow()
    {
        // PlayOneShot leaves SoundSource.clip as it is, so these calls never replace a clip set on
        // the source.
        SoundSource.PlayOneShot(PopupShowClip);
    }

    public void NewBest()
    {
        SoundSource.PlayOneShot(NewBestClip);
    }

    public void ClickBtn()
    {
        SoundSource.PlayOneShot(ClickBtnClip);
    }

    public void WaitClose()
    {
        SoundSource.PlayOneShot(WaitCloseClip);
    }

    public void WaitOpen()
    {
        SoundSource.PlayOneShot(WaitOpenClip);
    }

    public void SoundGetReady()
    {
        SoundSource.PlayOneShot(SoundGetReadyClip);
    }

    public void SoundGo()
    {
        SoundSource.PlayOneShot(SoundGoClip);
    }

    public void EnemyBreath()
    {
        SoundSource.PlayOneShot(EnemyBreathClip);
    }

    public void SpecialWeaponSound()
    {
        SoundSource.PlayOneShot(SpecialWeaponSoundClip);
    }

    public void EnemyDam1()
    {
        SoundSource.PlayOneShot(EnemyDam1Clip);
    }

    public void EnemyDam2()
    {
        SoundSource.PlayOneShot(EnemyDam2Clip);
    }

    public void EnemyDam3()
    {
        SoundSource.PlayOneShot(EnemyDam3Clip);
    }

    /// <summary>
    /// Its name is the sound GameScene gives DeathEffect; HitEnemy, ActiveBomb and ItemBomb match
    /// the other three effects.
    /// </summary>
    public void EnemyDeath()
    {
        SoundSource.PlayOneShot(EnemyDeathClip);
    }

    public void ItemBomb()
    {
        SoundSource.PlayOneShot(ItemBombClip);
    }

    public void ItemshotGun()
    {
        SoundSource.PlayOneShot(ItemshotGunClip);
    }

    public void ItemlongGun()
    {
        SoundSource.PlayOneShot(ItemlongGunClip);
    }

    public void ActiveBomb()
    {
        SoundSource.PlayOneShot(ActiveBombClip);
    }

    public void HitEnemy()
    {
        SoundSource.PlayOneShot(HitEnemyClip);
    }

    public void DropBomb()
    {
        SoundSource.PlayOneShot(DropBombClip);
    }

    /// <summary>
    /// Player2D.Special plays this when the bomb count is below 1.
    /// </summary>
    public void DisactiveButtonSound()
    {
        SoundSource.PlayOneShot(DisactiveButtonSoundClip);
    }

    public void CameraSound()
    {
        SoundSource.PlayOneShot(CameraSoundClip);
    }
}
