/*
 * Lists space-view HUD sound events, including separate blockout variants for three actions, and
 * pairs each event with a clip for the generic audio data base class.
 */
using SolvoVik.Utilities.Audio;
using UnityEngine;

public class AudioSpaceHUD : AudioDataBase<AudioSpaceHUD.AudioData>
{
    //--============--//
    #region _SUBCLASSES_
    //--============--//


    public enum AudioCallType
    {
        BtnMissionList_Click,
        BtnScan_Click,
        BtnReposition_Click,
        BtnBack_Click,
        NavMovement_Click,
        NavMovement_Move,
        NavDial_Rotate,
        NavDial_Lock,
		ButtonFilter_Click,
        BtnGuideClick,
        GuideArror,

        NavDial_LockBlockout,
        NavMovement_MoveBlockout,
        ButtonFilter_ClickBlockout,

        /// <summary>
        /// MAX is 14. Unity serializes enums as integers, so inserting an entry above this line
        /// shifts the stored values of every later event.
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
