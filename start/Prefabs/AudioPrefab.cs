// The audio prefab that MainController instantiates (audioCtrlPrefab): AudioController, its three sources, the
// clip tables with a blank clip for each entry, and the mixer's snapshots.
using System;
using UnityEngine;
using UnityEngine.Audio;

public static class AudioPrefab
{
  public static GameObject Build()
  {
    return SceneKit.Prefab("AudioController", go => {
      AudioController audioCtrl = go.AddComponent<AudioController>();
      // Children for the AudioManager with its three sources and for each clip table.
      SceneKit.Wire(audioCtrl);

      AudioMixer mixer = Resources.Load<AudioMixer>("Audio/AudioMixer");
      AudioManager manager = audioCtrl.audioManager;
      manager.bgmAudioSource.loop = true;
      manager.bgmAudioSource.outputAudioMixerGroup = mixer.FindMatchingGroups("BGM")[0];
      manager.sfxLoopAudioSource.loop = true;
      manager.sfxLoopAudioSource.outputAudioMixerGroup = mixer.FindMatchingGroups("SFX")[0];
      manager.sfxAudioSource.outputAudioMixerGroup = mixer.FindMatchingGroups("SFX")[0];

      audioCtrl.snapshots = new AudioMixerSnapshot[Enum.GetValues(typeof(EnumAudioSnapShot)).Length];
      foreach (EnumAudioSnapShot snapshot in Enum.GetValues(typeof(EnumAudioSnapShot)))
      {
        audioCtrl.snapshots[(int)snapshot] = mixer.FindSnapshot(snapshot.ToString());
      }
      audioCtrl.snapshot_MainMenuToLoading = 1f;
      audioCtrl.snapshot_RoomToSlide = 1f;
      audioCtrl.snapshot_SlideToRoom = 1f;

      // BGM_MUTE holds no clip: it is the silence.
      audioCtrl.audioBGM.datas = Entries<AudioBGM.AudioData, AudioBGM.AudioCallType>((int)AudioBGM.AudioCallType.MAX,
        (type, clip) => new AudioBGM.AudioData(type) { clip = type == AudioBGM.AudioCallType.BGM_MUTE ? null : clip });
      audioCtrl.audioDefault.datas = Entries<AudioDefault.AudioData, AudioDefault.AudioCallType>((int)AudioDefault.AudioCallType.MAX,
        (type, clip) => new AudioDefault.AudioData(type) { clip = clip });
      audioCtrl.audioRoomHUD.datas = Entries<AudioRoomHUD.AudioData, AudioRoomHUD.AudioCallType>((int)AudioRoomHUD.AudioCallType.MAX,
        (type, clip) => new AudioRoomHUD.AudioData(type) { clip = clip });
      audioCtrl.audioSpaceHUD.datas = Entries<AudioSpaceHUD.AudioData, AudioSpaceHUD.AudioCallType>((int)AudioSpaceHUD.AudioCallType.MAX,
        (type, clip) => new AudioSpaceHUD.AudioData(type) { clip = clip });
      audioCtrl.audioNotification.datas = Entries<AudioNotification.AudioData, AudioNotification.AudioCallType>((int)AudioNotification.AudioCallType.MAX,
        (type, clip) => new AudioNotification.AudioData(type) { clip = clip });
    });
  }

  /// <summary>A table's entries, one per call type below MAX in the enum's order, each with a blank clip named like its type.</summary>
  static TData[] Entries<TData, TType>(int count, Func<TType, AudioClip, TData> make) where TType : Enum
  {
    var datas = new TData[count];
    for (int i = 0; i < count; i++)
    {
      var type = (TType)Enum.ToObject(typeof(TType), i);
      datas[i] = make(type, Resources.Load<AudioClip>("Audio/" + typeof(TType).DeclaringType.Name + "/" + type));
    }
    return datas;
  }
}
