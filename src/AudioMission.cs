/*
 * Lists the mission screen's sound events and pairs each event with a clip, as the element type of
 * the generic audio data base class.
 */
using SolvoVik.Utilities.Audio;
using UnityEngine;

public class AudioMission : AudioDataBase<AudioMission.AudioData>
{
    //--============--//
    #region _SUBCLASSES_
    //--============--//


    public enum AudioCallType
    {
        Mission_NewItem,
        Mission_BtnClose,
        Mission_Tab,
        Mission_RunText,

        MissionItem_Click,
        MissionItem_RunText,

        Content_BtnClose,

        /// <summary>
        /// Values count up from zero, so MAX is 7, the number of events before it.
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
