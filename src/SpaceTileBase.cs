/*
 * Holds the star entries placed on one tile of a space layer and spawns or releases pooled
 * StarBase objects for them as the tile moves. UpdateBases culls each group by its centre offset
 * from the tile's world position. It ends the stars of far groups and, for near ones, refreshes
 * existing stars or spawns new ones, passing each its squared distance from the world origin.
 * Sorting orders are shared by all tiles through static fields, so a given star id and scale
 * always draw at the same order. The lookups scan groups in order and return the first match.
 */
using System;
using System.Collections.Generic;
using SolvoVik;
using SolvoVik.Utilities;
using UnityEngine;

public class SpaceTileBase : TSBaseBehaviour
{
    public StarBaseDataGroup[] starBaseDataGroups;
    private SpaceLayerBase layerBase;
    [HideInInspector]
    public Vector3 defaultLocPos;

    private static int lastOrder = 0;                   // 전 순번을 저장
    /// <summary>
    /// The key is the star id joined with the picture's x scale. Values live for as long as the
    /// static field does, so they are shared by every tile and layer.
    /// </summary>
    private static IDictionary<string, int> sortingOrders = new Dictionary<string, int>();      // 아이디에 배치된 인덱스 번호 저장

    /// <summary>
    /// How far the tile has moved from the local position it had at Awake.
    /// </summary>
    public Vector3 deltaDefLocPos
    {
        get
        {
            return cacheTrans.localPosition - defaultLocPos;
        }
    }

    private void Awake()
    {
        defaultLocPos = cacheTrans.localPosition;
    }

    public void Init(SpaceLayerBase layer)
    {
        layerBase = layer;
    }

    public void UpdateBases(bool canShow)
    {
        GameDataController gameDataController = GameDataController.Instance;

        for (int i = 0; i < starBaseDataGroups.Length; i++)
        {
            // The group centre is an offset from the tile's world position. A group is culled when
            // the centre lies outside the groupDisX or groupDisY limits on either axis.
            Vector2 groupCenter = new Vector2(cacheTrans.position.x + starBaseDataGroups[i].center.x, cacheTrans.position.y + starBaseDataGroups[i].center.y);
            if (Math.Abs(groupCenter.x) > gameDataController.groupDisX || Math.Abs(groupCenter.y) > gameDataController.groupDisY)
            {
                StarBaseData[] myStars = starBaseDataGroups[i].starBaseDatas;
                for (int j = 0; j < myStars.Length; j++)
                {
                    if (null != myStars[j].starBase)
                    {
                        myStars[j].starBase.End();
                    }
                }
            }
            else
            {
                // In free post mode, the star whose id is the earth constant is never spawned.
                bool noEarthLikes = SaveInfoManager.Instance.playerInfo.postMode == EnumPostMode.FREE;
                StarBaseData[] myStars = starBaseDataGroups[i].starBaseDatas;
                for (int j = 0; j < myStars.Length; j++)
                {
                    StarBaseData nowData = myStars[j];
                    if (true == canShow)
                    {
                        Vector3 myPos = cacheTrans.position + myStars[j].localPos;
                        // Only x and y count. Example: a star at world (3,4,z) gets 25.
                        float sqrDis = new Vector2(myPos.x, myPos.y).sqrMagnitude;

                        if (null != nowData.starBase)
                        {
                            nowData.starBase.UpdateBase(sqrDis);
                        }
                        else
                        {
                            // Entries flagged forPc are skipped when spawning, but an already
                            // attached star still gets updated above.
                            if (nowData.forPc)
                            {
                                continue;
                            }

                            StarGoogleData starGoogleData = GoogleDataLinker.Instance.starGoogleDataView.GetData(nowData.starId);
                            if (null == starGoogleData)
                            {
                                Debug.LogError("SpaceTimeBase UpdateBases googleData null: " + nowData.starId);
                                continue;
                            }

                            if (true == noEarthLikes && true == starGoogleData.starId.Equals(ConstValue.EARTH_STARID))
                            {
                                continue;
                            }

                            // Stars whose mission group is not passed by CheckMissionGroup are not
                            // spawned.
                            if (null != starGoogleData.missionData && false == SaveInfoManager.Instance.CheckMissionGroup(starGoogleData.missionData.missionGroup))
                            {
                                continue;
                            }

                            GameObject useStarbaseObj = gameDataController.starPool.GetPoolObject();
                            StarBase useStarBase = useStarbaseObj.GetComponent<StarBase>();
                            if (null != useStarBase)
                            {
                                string orderKey = string.Format("{0}_{1}", nowData.starId, nowData.picScale.x);
                                int sortingOrder = 0;
                                if (sortingOrders.ContainsKey(orderKey))
                                {                                    
                                    sortingOrder = sortingOrders[orderKey];
                                }
                                else
                                {
                                    // The counter and the assigned order advance together.
                                    // Example: with lastOrder 4, a new key gets 5 and lastOrder
                                    // becomes 5, so the first key ever seen gets 1.
                                    sortingOrder = lastOrder += 1;
                                    sortingOrders.Add(orderKey, lastOrder);
                                }

                                // Init links nowData.starBase to this pooled object, which is why
                                // the next line can reach it through nowData.
                                useStarBase.Init(cacheTrans, nowData, layerBase.sortingLayerID, sortingOrder, starGoogleData);
                                nowData.starBase.UpdateBase(sqrDis);
                            }
                        }
                    }
                    else
                    {
                        if (null != nowData.starBase)
                        {
                            nowData.starBase.End();
                        }
                    }
                }
            }
        }
    }

    public void SetLocalPosX(float setX)
    {
        Vector3 nowLoc = cacheTrans.localPosition;
        nowLoc.x = setX;
        cacheTrans.localPosition = nowLoc;
    }

    public void SetLocalPosY(float setY)
    {
        Vector3 nowLoc = cacheTrans.localPosition;
        nowLoc.y = setY;
        cacheTrans.localPosition = nowLoc;
    }

    public StarBaseData GetStarBaseData(int starKey)
    {
        for (int i = 0; i < starBaseDataGroups.Length; i++)
        {
            StarBaseData[] datas = starBaseDataGroups[i].starBaseDatas;
            for (int j = 0; j < datas.Length; j++)
            {
                if (datas[j].starKey == starKey)
                {
                    return datas[j];
                }
            }
        }

        return null;
    }

    public StarBaseData GetStarBaseData(string starId)
    {
        for (int i = 0; i < starBaseDataGroups.Length; i++)
        {
            StarBaseData[] datas = starBaseDataGroups[i].starBaseDatas;
            for (int j = 0; j < datas.Length; j++)
            {
                if (datas[j].starId.Equals(starId))
                {
                    return datas[j];
                }
            }
        }

        return null;
    }

    /// <summary>
    /// Ends every spawned star on the tile and clears the entry's reference to it.
    /// </summary>
    public void FreeAllStarPool()
    {
        for (int i = 0; i < starBaseDataGroups.Length; i++)
        {
            StarBaseData[] myStars = starBaseDataGroups[i].starBaseDatas;
            for (int j = 0; j < myStars.Length; j++)
            {
                if (null != myStars[j].starBase)
                {
                    myStars[j].starBase.End();
                    myStars[j].starBase = null;
                }
            }
        }
    }

    public Vector3 GetStarBaseDataNowWorldPos(StarBaseData starBaseData)
    {
        // Adds localPos to the tile's world position as a plain vector sum.
        return starBaseData.localPos + cacheTrans.position;
    }

    public bool CheckIncludeStarBaseData(StarBaseData starBaseData)
    {
        for (int i = 0; i < starBaseDataGroups.Length; i++)
        {
            StarBaseData[] myStars = starBaseDataGroups[i].starBaseDatas;
            for (int j = 0; j < myStars.Length; j++)
            {
                // StarBaseData does not override Equals, so this compares references.
                if (myStars[j].Equals(starBaseData))
                {
                    return true;
                }
            }
        }

        return false;
    }

    public void GetClosedStars(StarBaseData target, List<StarBaseData> getList, StarGoogleData targetGoogleData)
    {
        for (int i = 0; i < starBaseDataGroups.Length; i++)
        {
            StarBaseData[] myStars = starBaseDataGroups[i].starBaseDatas;
            for (int j = 0; j < myStars.Length; j++)
            {
                // The target is skipped by reference, so a different entry with equal fields can
                // still be picked.
                if (true == object.ReferenceEquals(target, myStars[j]))
                {
                    continue;
                }

                if (getList.Count >= targetGoogleData.detect)
                {
                    break;
                }

                // Each remaining star passes with chance detectPercent, so 0.3 admits about 30
                // percent. It is then kept only if its stored worldPos lies inside the
                // confusedStarDisX by confusedStarDisY box around the target.
                if (UnityEngine.Random.Range(0.0f, 1.0f) <= targetGoogleData.detectPercent)
                {
                    Vector3 dis = target.worldPos - myStars[j].worldPos;
                    if (GameDataController.Instance.confusedStarDisX >= Math.Abs(dis.x) && GameDataController.Instance.confusedStarDisY >= Math.Abs(dis.y))
                    {
                        getList.Add(myStars[j]);
                    }
                }
            }
        }
    }
}

[Serializable]
public class StarBaseData
{
    public string starId;
    /// <summary>
    /// A value of -1 means no key is assigned.
    /// </summary>
    public int starKey = -1;
    public Vector3 localPos;
    public Vector3 worldPos;
    public Vector3 picScale;
    public Color starColor = Color.white;
    public bool forPc;

    [HideInInspector]
    public StarBase starBase;
}

[Serializable]
public class StarBaseDataGroup
{
    /// <summary>
    /// Offset of the group's centre from the tile, used by UpdateBases for distance culling.
    /// </summary>
    public Vector2 center = new Vector2();

    public StarBaseData[] starBaseDatas;
}

/// <summary>
/// Same shape as StarBaseDataGroup, but with a list that can grow.
/// </summary>
public class TempStarBaseDataGroup
{
    public Vector2 center = new Vector2();

    public List<StarBaseData> starBaseDatas = new List<StarBaseData>();
}
