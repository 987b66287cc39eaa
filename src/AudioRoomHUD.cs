/*
 * Lists the room HUD button sound events and pairs each event with a clip for the generic audio
 * data base class.
 */
using SolvoVik.Utilities.Audio;
using UnityEngine;

public class AudioRoomHUD : AudioDataBase<AudioRoomHUD.AudioData>
{
    //--============--//
    #region _SUBCLASSES_
    //--============--//


    public enum AudioCallType
    {
        BtnSpace,
        BtnPlayerInfo,
        BtnOptions,
        BtnIAP,

        /// <summary>
        /// MAX is 4, the number of buttons listed above it.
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
