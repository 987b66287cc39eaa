/*
 * Declares the general UI sound events (star report, dialogue, main menu, about-us, options) and
 * the serializable pairing of one event with one clip, which is passed as the element type to the
 * generic audio data base class. Event values run upward from the explicit zero, so MAX equals the
 * number of events, which is 23.
 */
using SolvoVik.Utilities.Audio;
using UnityEngine;

public class AudioDefault : AudioDataBase<AudioDefault.AudioData>
{
    //--============--//
    #region _SUBCLASSES_
    //--============--//


    public enum AudioCallType
    {
        StarReport_BtnClose=0,
        StarReport_PlanetColle,

        Dialogue_DefRunText,
        Dialogue_Next,

        Dialogue_NoteRunText,

        SpaceDialog_RunText,
        SpaceDialog_Next,

        MainMenu_BtnPlay,
        MainMenu_BtnAboutUs,
        MainMenu_BtnReset,

        MainMenuLoading_RunText,

        AboutUs_BtnRight,
        AboutUs_BtnLeft,
        AboutUs_Slide_Zip,
        AboutUs_BtnFB,
        AboutUs_BtnTwitter,
        AboutUs_BtnSite,
        AboutUs_BtnClose,

        Option_MusicOn,
        Option_MusicOff,
        Option_SFXOn,
        Option_SFXOff,
        Option_BtnClose,

        MAX
    }

    [System.Serializable]
    public struct AudioData
    {
        public AudioCallType type;
        public AudioClip clip;

        /// <summary>
        /// A struct constructor must assign every field, so the clip starts null until one is set
        /// in the Inspector.
        /// </summary>
        public AudioData(AudioCallType setType)
        {
            type = setType;
            clip = null;
        }
    }

    #endregion //_SUBCLASSES_
}
