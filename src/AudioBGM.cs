// SCAFFOLD (generated from shared/gaps.md; replace with real code)
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class AudioBGM : SolvoVik.Utilities.Audio.AudioDataBase<AudioBGM.AudioData> {
  public struct AudioData { }
  public enum AudioCallType {
    BGM_STAGE_ONE,
    BGM_MUTE,
    BGM_LAST,
  }
}
