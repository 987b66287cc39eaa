using SolvoVik.Utilities.Audio;
using UnityEngine;

/// <summary>
/// Table mapping each background music to its clip.
/// </summary>
public class AudioBGM : AudioDataBase<AudioBGM.AudioData>
{
    //--============--//
    #region _SUBCLASSES_
    //--============--//


    public enum AudioCallType
    {
        /// <summary>
        /// Value 0, so a new save's room and space music is the first stage's.
        /// </summary>
        BGM_STAGE_ONE = 0,
        BGM_LAST,

        /// <summary>
        /// No music: its entry holds no clip.
        /// </summary>
        BGM_MUTE,

        BGM_MAINMENU,

        /// <summary>
        /// MAX counts the members above; keep it last.
        /// </summary>
        MAX
    }

    [System.Serializable]
    public struct AudioData
    {
        public AudioCallType type;
        public AudioClip clip;

        public AudioData(AudioCallType setType)
        {
            type = setType;
            clip = null;
        }
    }

    #endregion //_SUBCLASSES_
}
