/*
 * Drives the main and UI cameras through a singleton controller. Awake activates every child,
 * caches the main camera's image effects along with its shaker and drift components, switches most
 * of those effects off and measures the visible half-width. Other code then calls the public
 * methods to toggle effects, reset position and orthographic size, play the double-vision filter
 * pulse, zoom while a touch drags in space, and run an endless random idle drift. Two DOTween
 * handles, filterSeq and camStandbyTW, carry running animations between calls, and each is killed
 * before it is rebuilt. Awake has to run before any other method, because every effect field stays
 * null until then.
 */
#define DEF_DISABLE_DEBUGLOG

using Colorful;
using DG.Tweening;
using System;
using SolvoVik.Utilities;
using SolvoVik.Utilities.Attributes;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityStandardAssets.ImageEffects;
using Random = UnityEngine.Random;

public class CameraGroupController : TSRootBehaviour<CameraGroupController>
{
    /// <summary>
    /// Default orthographic size for both cameras. ResetCameraOrthographicSize restores it, and
    /// OnSpaceCameraMove eases back toward it when a touch ends.
    /// </summary>
    private const float originSize = 9.6f;
    public Camera cacheMainCam;
    public Camera cacheUICam;

    /// <summary>
    /// Set once in Awake from the screen size at that moment and never recomputed here, so a later
    /// resolution change leaves it stale.
    /// </summary>
    [HideInInspector]
    public float camWidthSize;

    Colorful.ChannelMixer mainCamChannelMixer;
    [HideInInspector]
    public Colorful.RadialBlur mainCamRadiaBlur;
    Colorful.DoubleVision[] mainCamDoubleVisions;
    Colorful.HueSaturationValue mainCamHueSaturationValue;

    GlitchEffect mainCamGlitch;
    GlitchEffect uiCamGlitch;
    /// <summary>
    /// Handle to the running double-vision sequence. EffectFilter kills it first, so two sequences
    /// never write the same Amount values at once.
    /// </summary>
    Sequence filterSeq;

    [HideInInspector]
    public GlobalCameraShaker mainCamShaker;
    [HideInInspector]
    public GlobalCameraDrift mainCamDrift;

    Tweener spaceMoveTweener;
    /// <summary>
    /// Zoom target that each Moved touch eases toward. It is below originSize (9.2 &lt; 9.6), so
    /// dragging zooms the orthographic camera slightly in.
    /// </summary>
    public float targetSize = 9.2f;
    [ReadOnly]
    public bool enableCamSizeChange = true;

    public PhysicsRaycaster raycaseter;

    Colorful.DirectionalBlur mainCamMotionBlur;
    BlurOptimized mainCamBlurOptimized;
    public float enableMainCamMotionBlurMinValue = 1.0f;
    public float mainCamMotionBlurStrength = 0.1f;

    /// <summary>
    /// Idle drift tween; null means no drift chain exists. Its completion callback replaces it with
    /// the next leg, so it always points at the current one.
    /// </summary>
    [HideInInspector]
    public Tweener camStandbyTW;

    public float effectSpaceEnter;

    void Awake()
    {
        // Camera.main below ignores cameras on inactive objects, so children saved inactive are
        // switched on before any lookup.
        foreach (Transform item in transform)
        {
            item.gameObject.SetActive(true);
        }

        cacheMainCam = Camera.main;
        // The half-width in world units: the multiplication runs before the division, so the result
        // stays a float. For example, a size of 9.6 on a 1080x1920 portrait screen gives
        // 9.6 * 1080 / 1920 = 5.4.
        camWidthSize = Camera.main.orthographicSize * Screen.width / Screen.height;

        // Each effect is fetched and disabled so the scene starts unfiltered. If the ChannelMixer,
        // RadialBlur, HueSaturationValue or DirectionalBlur component is absent, the following
        // enabled assignment throws.
        mainCamChannelMixer = cacheMainCam.GetComponent<ChannelMixer>();
        mainCamChannelMixer.enabled = false;
        mainCamRadiaBlur = cacheMainCam.GetComponent<RadialBlur>();
        mainCamRadiaBlur.enabled = false;
        // GetComponents returns every DoubleVision on the camera. An empty array is allowed and
        // just leaves the filter loops with nothing to do.
        mainCamDoubleVisions = cacheMainCam.GetComponents<DoubleVision>();
        for (int i = 0; i < mainCamDoubleVisions.Length; i++)
        {
            mainCamDoubleVisions[i].enabled = false;
        }
        mainCamHueSaturationValue = cacheMainCam.GetComponent<HueSaturationValue>();
        mainCamHueSaturationValue.enabled = false;

        mainCamShaker = cacheMainCam.GetComponent<GlobalCameraShaker>();
        mainCamDrift = cacheMainCam.GetComponent<GlobalCameraDrift>();

        mainCamGlitch = cacheMainCam.GetComponent<GlitchEffect>();

        // EnableDrift dereferences mainCamDrift, so the lookup above has to come first.
        // EnableCameraStandbyForSpace(false) builds the idle tween and kills it at once, leaving
        // camStandbyTW null.
        Instance.EnableDrift(false);
        Instance.EnableCameraStandbyForSpace(false);

        mainCamMotionBlur = cacheMainCam.GetComponent<DirectionalBlur>();
        mainCamBlurOptimized = cacheMainCam.GetComponent<BlurOptimized>();
        mainCamMotionBlur.enabled = false;

        uiCamGlitch = cacheUICam.GetComponent<GlitchEffect>();
        Debug.Log(string.Format("camWidthSize: [{0}][{1}][{2}] [{3}]", camWidthSize, Screen.height, Screen.width, cacheMainCam.aspect));
    }

    public void ResetCameraPos(bool useTween = false)
    {
        // Only z is kept, at ConstValue.Cam_Z, while x and y return to 0. The tween path moves the
        // local position over 0.15 s but the instant path sets the world position, so the two
        // agree only when the camera's parent sits at the origin.
        Vector3 pos = new Vector3(0, 0, ConstValue.Cam_Z);
        if (useTween)
        {
            cacheMainCam.transform.DOLocalMove(pos, 0.15f);
            return;
        }
        cacheMainCam.transform.position = pos;
    }

    public void ResetCameraOrthographicSize()
    {
        // Both cameras get the same size, which undoes EffectSpaceEnter and any touch zoom, and
        // the touch-end ease is turned back on.
        cacheMainCam.orthographicSize = originSize;
        cacheUICam.orthographicSize = originSize;
        enableCamSizeChange = true;
    }

    public void EnableCameras(bool isEnable)
    {
        cacheMainCam.enabled = isEnable;
        cacheUICam.enabled = isEnable;
    }

    public void BlurMainCamera(bool isBlur)
    {

    }

    /// <summary>
    /// Switches the mixer and double vision off immediately without killing filterSeq, so a
    /// sequence still playing can switch them on again.
    /// </summary>
    public void DisableFilter()
    {
        mainCamChannelMixer.enabled = false;
        for (int i = 0; i < mainCamDoubleVisions.Length; i++)
        {
            mainCamDoubleVisions[i].enabled = false;
        }
    }

    /// <summary>
    /// Plays a pulse. All DoubleVision amounts rise from 0 to 1 together over 0.35 s. A callback
    /// then sets the mixer to isShow and invokes effectInEndCallback. Finally the amounts fall back
    /// to 0 over another 0.35 s, and each effect disables itself. With no DoubleVision components,
    /// the callback runs at once.
    /// </summary>
    public void EffectFilter(bool isShow, Action effectInEndCallback)
    {
        float duration = 0.35f;
        if (filterSeq != null)
        {
            filterSeq.Kill();
        }
        filterSeq = DOTween.Sequence();
        for (int i = 0; i < mainCamDoubleVisions.Length; i++)
        {
            DoubleVision item = mainCamDoubleVisions[i];
            item.enabled = true;
            item.Amount = 0;
            Tweener create = DOVirtual.Float(0, 1, duration, (value) =>
            {
                item.Amount = value;
            });
            // The first tween is appended to open a new step, and the rest are joined to it, so
            // all effects animate in parallel rather than one after another.
            if (i == 0)
            {
                filterSeq.Append(create);
                continue;
            }
            filterSeq.Join(create);
        }
        // Runs once the rise step ends, when every Amount is 1. isShow affects only the mixer, and
        // the double vision plays either way.
        filterSeq.AppendCallback(() =>
        {
            mainCamChannelMixer.enabled = isShow;
            if (effectInEndCallback != null)
            {
                effectInEndCallback();
            }
        });
        // Appended after the callback, so the fall starts only after the mixer has been switched
        // and the caller notified.
        for (int i = 0; i < mainCamDoubleVisions.Length; i++)
        {
            DoubleVision item = mainCamDoubleVisions[i];
            Tweener create = DOVirtual.Float(1, 0, duration, (value) =>
            {
                item.Amount = value;
            })
            .OnComplete(() =>
            {
                item.enabled = false;
            });
            if (i == 0)
            {
                filterSeq.Append(create);
                continue;
            }
            filterSeq.Join(create);
        }
    }

    public void EnableGlitch(bool isEnable)
    {
        uiCamGlitch.enabled = isEnable;
    }

    public void SetGlitch(float intensity)
    {
        uiCamGlitch.intensity = intensity;
    }

    public void EnableHueSaturationValue(bool isEnable)
    {
        mainCamHueSaturationValue.enabled = isEnable;
    }

    public void EnableRaycaster(bool isEnable)
    {
        raycaseter.enabled = isEnable;
    }

    public void EffectSpaceEnter()
    {
        cacheMainCam.orthographicSize = effectSpaceEnter;
    }

    /// <summary>
    /// Each Moved call closes 5% of the gap to targetSize, for example 9.6 + (9.2 − 9.6) × 0.05 =
    /// 9.58, so the size approaches the target without reaching it. Ended takes a single 5% step
    /// back toward originSize, not the whole way. Other phases and the now position are ignored.
    /// </summary>
    public void OnSpaceCameraMove(TouchPhase touchPhase, Vector3 now)
    {
        switch (touchPhase)
        {
            case TouchPhase.Moved:
                cacheMainCam.orthographicSize = Mathf.Lerp(cacheMainCam.orthographicSize, targetSize, 0.05f);
                break;
            case TouchPhase.Ended:
                if (enableCamSizeChange)
                {
                    cacheMainCam.orthographicSize = Mathf.Lerp(cacheMainCam.orthographicSize, originSize, 0.05f);
                }
                break;
        }
    }

    public void EnableDrift(bool isEnable)
    {
        mainCamDrift.enabled = isEnable;
        if (isEnable)
        {
            mainCamDrift.ResetSaveAcceleration();
        }
    }

    public void EnableMainCamGlitch(bool isEnable)
    {
        mainCamGlitch.enabled = isEnable;
    }

    public void EnableMainCamMotoinBlur(bool isEnable)
    {
    }

    public void EnableMainCamBlurOptimized(bool isEnable)
    {
    }

    public void OnMainCameraMove_Room(bool isMove, float moveValue, float radian)
    {
    }

    /// <summary>
    /// Builds one leg of the idle drift. It picks random x and y offsets in the configured range,
    /// moves there relative to the current local position and comes back through a two-loop yoyo
    /// with a sine ease. On completion it calls itself, so the drift continues until the handle is
    /// killed.
    /// </summary>
    void CreateCameraStandby()
    {
        float randX = Random.Range(GameDataController.Instance.spaceCamStandbyDisMin, GameDataController.Instance.spaceCamStandbyDisMax);
        float randY = Random.Range(GameDataController.Instance.spaceCamStandbyDisMin, GameDataController.Instance.spaceCamStandbyDisMax);
        float duration = Random.Range(GameDataController.Instance.spaceCamStandbyDurationMin, GameDataController.Instance.spaceCamStandbyDurationMax);
        camStandbyTW = cacheMainCam.transform.DOLocalMove(new Vector3(randX, randY, 0), duration)
            .SetLoops(2, LoopType.Yoyo)
            .SetEase(Ease.InOutSine)
            .SetRelative(true)
            .OnComplete(CreateCameraStandby);
    }

    /// <summary>
    /// When no tween exists, one is created first. DOTween plays new tweens by default, so Play
    /// adds nothing in that case. Disabling kills and nulls the handle without completing it, so
    /// the camera can stay mid-offset, and the next enable starts a fresh chain from there.
    /// </summary>
    public void EnableCameraStandbyForSpace(bool isEnable)
    {
        if (camStandbyTW == null)
        {
            CreateCameraStandby();
        }

        if (isEnable)
        {
            camStandbyTW.Play();
        }
        else
        {
            camStandbyTW.Kill();
            camStandbyTW = null;
        }
    }
}
