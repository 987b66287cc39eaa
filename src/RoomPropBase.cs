/*
 * Makes a room object react to touch. On press it plays a short scale tween, and on click it
 * checks for story data under its story id. If the data exists, it marks the room-prop tutorial
 * done, sends analytics and a heatmap position, locks camera movement and runs the story progress
 * check. The callback of that check unlocks the camera and reports the inspection.
 */
#define DEF_DISABLE_DEBUGLOG
using UnityEngine;
using DG.Tweening;
using SolvoVik.Utilities;

public class RoomPropBase : MonoBehaviour
{
    public float touchScaleRate = 1.1f;			// 點下去擠壓的比例
    public string _StoryId = string.Empty;

    /// <summary>
    /// Shared by every prop and raised once per Init. It is never lowered here.
    /// </summary>
    public static int totialCount = 0;

    public string storyId
    {
        get
        {
            // When no id is set, the GameObject name is used and kept in _StoryId.
            if (_StoryId.Equals(string.Empty))
            {
                _StoryId = this.name;
            }
            return _StoryId;
        }
        set
        {
            _StoryId = value;
        }
    }

    protected void Awake()
    {
        Init();
    }

    protected virtual void Init()
    {
        totialCount++;
        // The handlers are set here, so a subclass that overrides Init must call the base to keep
        // touch responses.
        EventTriggerListener.Get(this.gameObject).onClick = OnPropClick;
        EventTriggerListener.Get(this.gameObject).onDown = OnPropDown;
    }

    /// <summary>
    /// Marks the room prop tutorial as done.
    /// </summary>
    protected void DoneRoomPropTutorial()
    {
        if (null == GameController.Instance.roomCtrl)
        {
            return;
        }
        GameController.Instance.roomCtrl.DoneTutorialRoomProp();
    }

    protected void OnPropDown(GameObject obj)
    {
        if (!transform)
        {
            Debug.LogError("transform is null");
            return;
        }
        Vector3 originalScale = transform.localScale;
        Vector3 targetScale = originalScale * touchScaleRate;
        // From() tweens from targetScale back to the current scale. For example, with scale 1 and
        // rate 1.1, the prop jumps to 1.1 and shrinks to 1 over 0.15 seconds.
        transform.DOScale(targetScale, 0.15f).From();
    }

    protected virtual void OnPropClick(GameObject obj)
    {
        if (!transform)
        {
            Debug.LogError("transform is null");
            return;
        }

        // 當資料庫本身沒有此道具資料時，不做任何反應
        System.Collections.Generic.List<StoryReportData> dataList = Singleton<GoogleDataLinker>.Instance.storyReportDataView.GetDatas(storyId);
        if (dataList == null || dataList.Count == 0)
        {
            return;
        }

        if (GameController.Instance.roomCtrl == null)
        {
            Debug.LogError("GameController.Instance.roomCtrl is null");
            return;
        }

        DoneRoomPropTutorial();
        Singleton<AnalyticManager>.Instance.SendRoomProp(this.name);
        LogHeatmapEvent();

        // Only the callback below sets this back to true.
        GameController.Instance.roomCtrl.canMoveCamera = false;
        GameController.Instance.CheckStoryProgress(this.storyId, () => {
            GameController.Instance.roomCtrl.canMoveCamera = true;
            Singleton<SocialController>.Instance.ReportPropInspect(this.storyId);
            return;
        }, false);
    }

    private void LogHeatmapEvent()
    {
        if (this.transform == null)
        {
            return;
        }

        Transform parentTrans = this.transform.parent;
        if (parentTrans == null)
        {
            return;
        }

        // Adds the parent and prop local positions, ignoring the parent's rotation and scale. For
        // example, parent (2,0,0) and prop (1,1,0) give (3,1,0).
        Vector3 posWithoutRotation = parentTrans.localPosition + this.transform.localPosition;
        Singleton<HeatmapManager>.Instance.LogEvent("UI_RoomProp", posWithoutRotation);
    }
}
