using UnityEngine;
using UnityEngine.Audio;

/// <summary>
/// Plays the game's sounds from the clip tables through AudioManager's three sources: one-shot
/// effects, looping effects and music. The option flags mute the music or the effects, and the
/// mixer's snapshots set the mix for each part of the game.
/// </summary>
public class AudioController : TSRootBehaviour<AudioController>
{
    public AudioManager audioManager;

    public AudioBGM audioBGM;
    public AudioDefault audioDefault;
    public AudioRoomHUD audioRoomHUD;
    public AudioSpaceHUD audioSpaceHUD;
    public AudioNotification audioNotification;

    /// <summary>
    /// One snapshot per EnumAudioSnapShot, in its order.
    /// </summary>
    public AudioMixerSnapshot[] snapshots;
    public EnumAudioSnapShot nowSnapshot;

    /// <summary>
    /// Seconds each snapshot change takes.
    /// </summary>
    public float snapshot_MainMenuToLoading;
    public float snapshot_RoomToSlide;
    public float snapshot_SlideToRoom;

    /// <summary>
    /// The saved options are loaded by now (MainController.Awake), so their flags apply from the
    /// first frame.
    /// </summary>
    void Start()
    {
        EnableMusic(SaveInfoManager.Instance.optionInfo.enableMusic);
        EnableSound(SaveInfoManager.Instance.optionInfo.enableSound);
    }

    //--============--//
    #region _BGM_
    //--============--//

    public void PlayMainMenuBGM()
    {
        PlayBGM(AudioBGM.AudioCallType.BGM_MAINMENU);
    }

    public void MuteBGM()
    {
        PlayBGM(AudioBGM.AudioCallType.BGM_MUTE);
    }

    /// <summary>
    /// Plays the music of that type on the music source, which loops; if it is already playing
    /// it goes on. BGM_MUTE stops the music.
    /// </summary>
    public void PlayBGM(AudioBGM.AudioCallType type)
    {
        AudioSource source = audioManager.bgmAudioSource;
        AudioClip clip = audioBGM.datas[(int)type].clip;
        if (clip == source.clip && source.isPlaying)
        {
            return;
        }

        source.clip = clip;
        if (null == clip)
        {
            source.Stop();
            return;
        }
        source.Play();
    }

    /// <summary>
    /// Mutes or unmutes the music; what plays goes on, so it is heard again when enabled.
    /// </summary>
    public void EnableMusic(bool enable)
    {
        audioManager.bgmAudioSource.mute = !enable;
    }

    #endregion //_BGM_

    //--============--//
    #region _SFX_
    //--============--//

    public void PlayAudioDefault(AudioDefault.AudioCallType type)
    {
        PlaySfx(audioDefault.datas[(int)type].clip);
    }

    public void PlayAudioRoomHUD(AudioRoomHUD.AudioCallType type)
    {
        PlaySfx(audioRoomHUD.datas[(int)type].clip);
    }

    public void PlayAudioSpaceHUD(AudioSpaceHUD.AudioCallType type)
    {
        PlaySfx(audioSpaceHUD.datas[(int)type].clip);
    }

    public void PlayAudioNotification(AudioNotification.AudioCallType type)
    {
        PlaySfx(audioNotification.datas[(int)type].clip);
    }

    public void PlayAudioDefaultLoop(AudioDefault.AudioCallType type)
    {
        PlaySfxLoop(audioDefault.datas[(int)type].clip);
    }

    public void PlayAudioSpaceLoop(AudioSpaceHUD.AudioCallType type)
    {
        PlaySfxLoop(audioSpaceHUD.datas[(int)type].clip);
    }

    public void StopSfxLoopAudio()
    {
        audioManager.sfxLoopAudioSource.Stop();
    }

    public void SetSfxLoopAudioVolume(float volume)
    {
        audioManager.sfxLoopAudioSource.volume = volume;
    }

    /// <summary>
    /// Mutes or unmutes both effect sources.
    /// </summary>
    public void EnableSound(bool enable)
    {
        audioManager.sfxAudioSource.mute = !enable;
        audioManager.sfxLoopAudioSource.mute = !enable;
    }

    void PlaySfx(AudioClip clip)
    {
        AudioSource source = audioManager.sfxAudioSource;
        source.clip = clip;
        source.Play();
    }

    /// <summary>
    /// Starts the clip on the looping source at full volume, whatever volume the last loop was
    /// left at.
    /// </summary>
    void PlaySfxLoop(AudioClip clip)
    {
        AudioSource source = audioManager.sfxLoopAudioSource;
        source.clip = clip;
        source.volume = 1f;
        source.Play();
    }

    #endregion //_SFX_

    //--============--//
    #region _SNAPSHOT_
    //--============--//

    public void ChangeSnapshot(EnumAudioSnapShot snapshot, float timeToReach)
    {
        snapshots[(int)snapshot].TransitionTo(timeToReach);
        nowSnapshot = snapshot;
    }

    public void ChangeSnapsht_MainMenuToLoading()
    {
        ChangeSnapshot(EnumAudioSnapShot.Loading, snapshot_MainMenuToLoading);
    }

    #endregion //_SNAPSHOT_
}
