/*
 * Holds one scene-wide set of tuning values for cameras, star grouping, locking, hints and
 * notifications, set in the inspector and read through the singleton instance. Values that vary by
 * difficulty are not stored here. They are forwarded from one of five ModeSetting assets, picked
 * on each read by the difficulty saved in the player's options. Star spacing values come through
 * getters that read the mobile fields, and Start overrides two room-camera values once the scene
 * begins.
 */
using SolvoVik.Utilities;
using SolvoVik.Utilities.ObjectPools;
using UnityEngine;

public class GameDataController : TSRootBehaviour<GameDataController>
{
    public ObjectPool starNamePool;
    public ObjectPool starPool;
    public Color lockColor;
    
    /// <summary>
    /// Five assets in all, and only one is read at a time, picked by GetModeSetting from the saved
    /// difficulty.
    /// </summary>
    [Header("Mobile ModeSetting======")]
    public ModeSetting veryEasyHintV2Setting;
    public ModeSetting easyHintV2Setting;
    public ModeSetting hardHintV2Setting;

    [Header("PC ModeSetting======")]
    public ModeSetting pc2Setting;
    public ModeSetting pc3Setting;

    [Header("Colors")]
    public Color missionColor;
    public Color alertColor;
    
    [Header("Room Camera")]
    public float roomCamMouseSpeed = 5f;
    public float roomCamMouseDrag = 2f;

    public float roomCamMousescrollSpeed = 10f;
    public float roomCamMousescrollDrag = 2f;

    public float roomCamKeyboardSpeed = 10f;
    public float roomCamKeyboardDrag = 2f;

    public float roomCamShakeSpeed = 5f;
    public float roomCamShakeDrag = 2f;

    public float roomMoveDistance = 1;

    [Header("Room StandBy Shake")]
    public float roomStandbyDisMin = 0.1f;
    public float roomStandbyDisMax = 0.2f;
    public float roomStandbyDurationMin = 2f;
    public float roomStandbyDurationMax = 2f;

    [Header("Space Camera")]
    public float spaceCamMoveDeltaMax = 0.4f;

    public float spaceCamMouseSpeed = 290;
    public float spaceCamMouseDrag = 7f;

    public float spaceCamKeyboardSpeed = 100f;
    public float spaceCamKeyboardDrag = 7f;

    public float spaceCamJoystickSpeed = 100f;
    public float spaceCamJoystickDrag = 7f;

    [Header("Space Camera StandBy")]
    public float spaceCamStandbyDisMin = -0.15f;
    public float spaceCamStandbyDisMax = 0.15f;
    public float spaceCamStandbyDurationMin = 2f;
    public float spaceCamStandbyDurationMax = 3f;

    /// <summary>
    /// These are private but serialized, so they are set in the inspector and reached from code
    /// only through the getters below.
    /// </summary>
    [SerializeField, Header("Space Star Mobile")] float mob_sqrUpdateLayerDis = 160;
    [SerializeField] float mob_groupDisX = 23f;
    [SerializeField] float mob_groupDisY = 23f;
    [SerializeField] float mob_sqrStarNameDis = 50f;

    [SerializeField, Header("Space Star Pc")] float pc_sqrUpdateLayerDis = 50;
    [SerializeField] float pc_groupDisX = 25f;
    [SerializeField] float pc_groupDisY = 25f;
    [SerializeField] float pc_sqrStarNameDis = 169f;

    /// <summary>
    /// Each getter returns its mob_ field, and none of the four reads the matching pc_ field.
    /// </summary>
    public float sqrUpdateLayerDis { get { return mob_sqrUpdateLayerDis; } }
    public float groupDisX { get { return mob_groupDisX; } }
    public float groupDisY { get { return mob_groupDisY; } }
    public float sqrStarNameDis { get { return mob_sqrStarNameDis; } }

    //=== General 每種模式不同的===
    public HintV2Setting[] hintV2Setting { get { return GetModeSetting().hintV2Setting; } }
    /// <summary>
    /// Each property calls GetModeSetting on every read and keeps no copy, so a change to the saved
    /// difficulty shows at the next read; with PC_3 saved, directMinTime returns
    /// pc3Setting.directMinTime.
    /// </summary>
    public float directMinTime { get { return GetModeSetting().directMinTime; } }
    public float directMaxTime { get { return GetModeSetting().directMaxTime; } }
    public float lockState2MinTime { get { return GetModeSetting().lockState2MinTime; } }
    public float lockState2MaxTime { get { return GetModeSetting().lockState2MaxTime; } }
    public float lockState3MinTime { get { return GetModeSetting().lockState3MinTime; } }
    public float lockState3MaxTime { get { return GetModeSetting().lockState3MaxTime; } }
    public double foundStarIntervalSec { get { return GetModeSetting().foundStarIntervalSec; } }
    public float guideBtnCooldown { get { return GetModeSetting().guideBtnCooldown; } }
    
    [Header("Space Star General")]
    public float sqrLockDis = 1f;
    public float sqrDetectorDis = 100f;
    public float sqrDetectorCloseDis = 20f;
    public float lockTime = 0.5f;

    public float remindNoTargetCD = 3f;

    [Header("Confused Star Setting")]
    public float confusedStarDisX = 5.4f;
    public float confusedStarDisY = 9.6f;

    [Header("HintV2")]
    public float sqrHintV2CloseDis = 35f;
    public float screenUniteX = 5.4f;
    public float screenUniteY = 9.6f;
    public float hintFilterShowTime = 2;

    [Header("LocalNotification")]
    public double notificationTimeState1 = 5d;
    public double notificationTimeState2 = 15d;
    private void Start()
    {
        // Writes through the singleton instance, replacing the field defaults and any inspector
        // values with 1 and 2.5; anything that reads these before Start runs sees the earlier
        // values.
        GameDataController.Instance.roomCamMouseSpeed = 1f;
        GameDataController.Instance.roomCamMouseDrag = 2.5f;

        //test 
        if (mob_sqrUpdateLayerDis > 0) { }
        if (mob_groupDisX > 0) { }
        if (mob_groupDisY > 0) { }
        if (mob_sqrStarNameDis > 0) { }

        if (pc_sqrUpdateLayerDis > 0) { }
        if (pc_groupDisX > 0) { }
        if (pc_groupDisY > 0) { }
        if (pc_sqrStarNameDis > 0) { }
    }

    /// <summary>
    /// The default label shares the EASY branch, so a mode value not listed here falls back to
    /// easyHintV2Setting; the returned asset comes straight from its field, with no null check.
    /// </summary>
    private ModeSetting GetModeSetting()
    {
        switch (Singleton<SaveInfoManager>.Instance.optionInfo.difficultyMode)
        {
            default:
            case EnumDifficultyMode.EASY:
                return easyHintV2Setting;
            case EnumDifficultyMode.HARD:
                return hardHintV2Setting;
            case EnumDifficultyMode.VERY_EASY:
                return veryEasyHintV2Setting;
            case EnumDifficultyMode.PC_2:
                return pc2Setting;
            case EnumDifficultyMode.PC_3:
                return pc3Setting;
        }
    }
}
