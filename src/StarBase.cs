/*
 * A pooled star sprite that copies its picture from a prefab looked up by star id, places itself
 * on a tile, and keeps its name label and lock-on state in step with its distance from the world
 * origin. SpaceTileBase calls Init when it spawns the star, and End when the star leaves range or
 * is freed. In between, UpdateBase is called both by the tile and by FixedUpdate, and every call
 * restarts the 0.1 second timer. Init and End keep the two-way link between the StarBase and its
 * StarBaseData in step.
 */
using System;
using UnityEngine;
using SolvoVik;
using SolvoVik.Utilities;

public class StarBase : TSBaseBehaviour
{
    private const float updateTimeMax = 0.1f;
    public StarBaseData starBaseData;

    public SpriteRenderer starPic;
    private StarNameController starNameCtrl;

    [NonSerialized]
    private StarGoogleData _StarGoogleData;
    /// <summary>
    /// When the cache is empty, the data is looked up by the object's name. Init names the object
    /// after the star id and fills the cache directly, and End clears it so the next access looks
    /// it up again.
    /// </summary>
    public StarGoogleData starGoogleData
    {
        get
        {
            if (null == _StarGoogleData)
            {
                _StarGoogleData = GoogleDataLinker.Instance.starGoogleDataView.GetData(name);
            }

            return _StarGoogleData;
        }
    }

    [HideInInspector]
    public StarLockController starLockCtrl;

    private PathMove pathMove;

    [HideInInspector]
    public float nowSqrDis;

    private float updateTime = updateTimeMax;

    [HideInInspector]
    public bool isOwn;

    private void Awake()
    {
        starPic = GetComponentInChildren<SpriteRenderer>();

        pathMove = GetComponentInChildren<PathMove>();
        if (null != pathMove)
        {
            pathMove.PlayPath();
        }

        starNameCtrl = GetComponent<StarNameController>();
        starLockCtrl = GetComponent<StarLockController>();
    }

    private void FixedUpdate()
    {
        updateTime -= Time.fixedDeltaTime;
        // With a fixed step of 0.02 seconds this runs every fifth step, unless an outside
        // UpdateBase call resets the timer first.
        if (updateTime <= 0)
        {
            updateTime = updateTimeMax;
            float updateSqrDis = new Vector2(cacheTrans.position.x, cacheTrans.position.y).sqrMagnitude;
            UpdateBase(updateSqrDis);
        }
    }

    public void Init(Transform parentTrans, StarBaseData baseData, int sortingGroupId, int sortingOrder, StarGoogleData googleData)
    {
        GameObject locStarObj = ResourceManager.Instance.GetSpaceStar(baseData.starId);
        // On any of these early returns the pooled object is left unchanged and the data gets no
        // StarBase link.
        if (null == locStarObj)
        {
            Debug.LogError("StarBase Init Error:" + baseData.starId);
            return;
        }

        StarBase locStarData = locStarObj.GetComponent<StarBase>();
        if (null == locStarData)
        {
            Debug.LogError("StarBase Init locStarData null:" + baseData.starId);
            return;
        }

        if (null == locStarData.starPic)
        {
            Debug.LogError("StarBase Init locStarData.starPic null:" + baseData.starId);
            return;
        }

        starBaseData = baseData;
        // The link is set both ways, so the tile can reach this object through the data.
        starBaseData.starBase = this;

        cacheTrans.parent = parentTrans;
        cacheTrans.localPosition = starBaseData.localPos;
        cacheTrans.localRotation = Quaternion.identity;
        name = starBaseData.starId;

        starPic.sprite = locStarData.starPic.sprite;

        // The sorting layer comes from the owning layer, and the order comes from SpaceTileBase's
        // shared table.
        starPic.sortingLayerID = sortingGroupId;
        starPic.sortingOrder = sortingOrder;

        starPic.color = starBaseData.starColor;
        starPic.transform.localScale = starBaseData.picScale;

        _StarGoogleData = googleData;
        // Ownership is refreshed before the label because callers read isOwn, while ResetStarName
        // checks ownership again itself.
        ResetOwn();
        ResetStarName();

        cacheGameObj.SetActive(true);
    }

    public void End()
    {
        // The data's back link is cleared before the reference is dropped, so the entry no longer
        // points at a pooled object that may be reused.
        _StarGoogleData = null;
        starBaseData.starBase = null;
        starBaseData = null;
        cacheGameObj.SetActive(false);
        starLockCtrl.UnLock();
        starNameCtrl.FreeStarName();
    }

    public void ResetOwn()
    {
        isOwn = SaveInfoManager.Instance.CheckOwnStarInfo(this);
    }

    public void UpdateBase(float sqrDis)
    {
        updateTime = updateTimeMax;
        nowSqrDis = sqrDis;

        starNameCtrl.ShowStarName(sqrDis);
        starLockCtrl.CheckLock(sqrDis);
    }

    public void ResetStarName()
    {
        // This local name hides the component's name property inside this method.
        bool show = false;
        string name = string.Empty;

        if (GameController.Instance.isTutorial)
        {
            int idx = SaveInfoManager.Instance.playerInfo.tutorialStarKeys.FindIndex(t => t == starBaseData.starKey);
            if (idx != -1)
            {
                show = true;
                // The number is TUTORIAL_EARTHLIKE_CNT plus the key's position in
                // tutorialStarKeys, so the first listed key gets TUTORIAL_EARTHLIKE_CNT itself.
                name = string.Format("{0}-{1}", ConstValue.SYSTEM_STAR_NAME.ToLocalText(), ConstValue.TUTORIAL_EARTHLIKE_CNT + idx);
            }
        }
        else if (SaveInfoManager.Instance.CheckOwnStarInfo(this))
        {
            show = true;

            switch (starGoogleData.starType)
            {
                case EnumStarType.Exoplanet:
                case EnumStarType.Unknown:
                    CollectionInfo collectInfo = SaveInfoManager.Instance.GetStarInfo(starGoogleData, starBaseData) as CollectionInfo;
                    if (null != collectInfo)
                    {
                        name = string.Format("{0}\n{1}", collectInfo.planetName, collectInfo.systemName);
                    }
                    break;
                case EnumStarType.Dead:
                case EnumStarType.DeadWithPlanet:
                    StarInfo deadStarInfo = SaveInfoManager.Instance.GetStarInfo(starGoogleData, starBaseData);
                    if (null != deadStarInfo)
                    {
                        name = string.Format("{0}", deadStarInfo.systemName);
                    }
                    break;
                case EnumStarType.FoundSolar:
                case EnumStarType.FoundLisa:
                    name = string.Format("{0}\n{1}", starGoogleData.starName.ToLocalText(), starGoogleData.systemName.ToLocalText());
                    break;
                // Owned stars of other types still show a label, but with an empty name. Stars
                // that are neither tutorial-listed nor owned get no label.
                default:
                    break;
            }

        }

        starNameCtrl.Init(show, name);
    }

    public bool CheckScanned()
    {
        // A star counts as scanned when its name label is set to show.
        return this.starNameCtrl.isShow;
    }

    /// <summary>
    /// 스폰될때 뜬 별의 스캔포인트 반환
    /// 이펙트용
    /// </summary>
    /// <returns></returns>
    public Vector3 GetPosForFocusStar()
    {
        SpaceLayerBase spaceLayer = GetComponentInParent<SpaceLayerBase>();
        SpaceTileBase spaceTile = GetComponentInParent<SpaceTileBase>();

        // A layerSpeed of zero is treated as 1, which keeps the division defined.
        float changeLayerSpeed = spaceLayer.layerSpeed != 0 ? spaceLayer.layerSpeed : 1;

        // Star and tile local positions are summed, then divided by layerSpeed, which undoes the
        // scaling MoveToPos applies. Example: star (1,0), tile (9,0) and speed 0.5 give (20,0).
        return (cacheTrans.localPosition + spaceTile.cacheTrans.localPosition) / changeLayerSpeed;
    }
}
