// SCAFFOLD (generated from shared/gaps.md; replace with real code)
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class AudioController : TSRootBehaviour<AudioController> {
  public EnumAudioSnapShot nowSnapshot;
  public float snapshot_RoomToSlide;
  public float snapshot_SlideToRoom;
  public void ChangeSnapshot(EnumAudioSnapShot p0, float p1) { throw new System.NotImplementedException(); }
  public void ChangeSnapsht_MainMenuToLoading() { throw new System.NotImplementedException(); }
  public void EnableMusic(bool p0) { throw new System.NotImplementedException(); }
  public void EnableSound(bool p0) { throw new System.NotImplementedException(); }
  public void MuteBGM() { throw new System.NotImplementedException(); }
  public void PlayAudioDefault(AudioDefault.AudioCallType p0) { throw new System.NotImplementedException(); }
  public void PlayAudioDefaultLoop(AudioDefault.AudioCallType p0) { throw new System.NotImplementedException(); }
  public void PlayAudioNotification(AudioNotification.AudioCallType p0) { throw new System.NotImplementedException(); }
  public void PlayAudioRoomHUD(AudioRoomHUD.AudioCallType p0) { throw new System.NotImplementedException(); }
  public void PlayAudioSpaceHUD(AudioSpaceHUD.AudioCallType p0) { throw new System.NotImplementedException(); }
  public void PlayAudioSpaceLoop(AudioSpaceHUD.AudioCallType p0) { throw new System.NotImplementedException(); }
  public void PlayMainMenuBGM() { throw new System.NotImplementedException(); }
  public void SetSfxLoopAudioVolume(float p0) { throw new System.NotImplementedException(); }
  public void StopSfxLoopAudio() { throw new System.NotImplementedException(); }
}
