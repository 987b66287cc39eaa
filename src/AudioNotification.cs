/*
 * Lists sound events for notification and confirm dialogs and pairs each event with a clip for the
 * generic audio data base class.
 */
using SolvoVik.Utilities.Audio;
using UnityEngine;

public class AudioNotification : AudioDataBase<AudioNotification.AudioData>
{
    //--============--//
    #region _SUBCLASSES_
    //--============--//


    public enum AudioCallType
    {
        RunText,
        Confirm_BtnNo,
        Confirm_BtnYes,

        BtnClose,

        /// <summary>
        /// MAX is 4, one past the last event.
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
