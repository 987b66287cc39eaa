/*
 * Keeps a scrolling space layer covered by a grid of tiles that wraps around as the layer moves.
 * The grid is indexed by column through tiles and by row through each group's verticals, and
 * ResetLayer lays it out at multiples of the tile size. Each frame, Update compares the negated
 * layer position with the current borders; when one is crossed it moves the far column or row to
 * the opposite edge, shifts the borders and edge indices, and refreshes the tiles.
 * ResetMissionState and UpdateTiles together decide visibility, and the layer is moved either by a
 * tween or by physics, both scaled by layerSpeed.
 */
using DG.Tweening;
using System;
using System.Collections.Generic;
using SolvoVik;
using SolvoVik.Utilities;
using UnityEngine;

/// <summary>
/// Every group in tiles must have as many verticals as tiles[0]: the row wrap reads that count and
/// indexes each group with the same row index, and ResetLayer reads tiles[0] with no empty check.
/// </summary>
public class SpaceLayerBase : TSBaseBehaviour
{
    public SpaceTileBaseGroup[] tiles;
    public float widthOfTile, heightOfTile;

    public EnumSpaceLayerFilter filterType;
    public EnumSpaceLayerMissionState missionState;
    public EnumSpaceLayerStarsType layerStarsType;

    /// <summary>
    /// Borders are the local positions of the outermost columns; the indices name the tiles that
    /// currently sit on those borders.
    /// </summary>
    private float nowLeftBorder, nowRightBorder;
    private int nowLeftIdx, nowRightIdx;

    private float nowBottomBorder, nowTopBorder;
    private int nowBottomIdx, nowTopIdx;

    [HideInInspector]
    public int sortingLayerID;

    private Rigidbody layerRigidbody;
    public float layerSpeed = 1.0f;

    /// <summary>
    /// Set by ResetMissionState and read only when UpdateTiles runs, so a change in mission state
    /// shows on the next UpdateTiles call.
    /// </summary>
    private bool isShowTiles = true;

    private void Awake()
    {
        layerRigidbody = cacheGameObj.GetComponent<Rigidbody >();
        if (null == layerRigidbody)
        {
            // The Rigidbody is added when missing and gravity is turned off, so AddForce and drag
            // alone move the layer.
            layerRigidbody = cacheGameObj.AddComponent<Rigidbody>();
        }
        layerRigidbody.useGravity = false;

        ResetLayer();
    }

    private void Update()
    {
        // A single column never wraps, and this early return skips the row wrap too.
        if (tiles.Length <= 1)
        {
            return;
        }

        // Each branch moves the grid by one tile per frame. If the layer jumps several tiles at
        // once, the grid catches up over the following frames. Example with 3 columns of width 10:
        // the borders start at 0 and 20, and left and right are 0 and 2. When -x drops below 0,
        // the borders become -10 and 10, column 2 moves to x = -10, left becomes 2 and right
        // becomes 1.
        if (-cacheTrans.localPosition.x < nowLeftBorder)
        {
            nowLeftBorder -= widthOfTile;
            nowRightBorder -= widthOfTile;
            for (int i = 0; i < tiles[nowRightIdx].verticals.Length; i++)
            {
                tiles[nowRightIdx].verticals[i].SetLocalPosX(nowLeftBorder);
            }

            nowLeftIdx = nowRightIdx;
            nowRightIdx--;
            if (nowRightIdx < 0)
            {
                nowRightIdx = tiles.Length - 1;
            }
            UpdateTiles();
        }

        // With the same 3 columns, when -x passes 20 the borders become 10 and 30, column 0 moves
        // to x = 30, right becomes 0 and left becomes 1.
        if (-cacheTrans.localPosition.x > nowRightBorder)
        {
            nowLeftBorder += widthOfTile;
            nowRightBorder += widthOfTile;
            for (int i = 0; i < tiles[nowLeftIdx].verticals.Length; i++)
            {
                tiles[nowLeftIdx].verticals[i].SetLocalPosX(nowRightBorder);
            }

            nowRightIdx = nowLeftIdx;
            nowLeftIdx++;
            if (nowLeftIdx >= tiles.Length)
            {
                nowLeftIdx = 0;
            }
            UpdateTiles();
        }

        if (-cacheTrans.localPosition.y < nowBottomBorder)
        {
            nowBottomBorder -= heightOfTile;
            nowTopBorder -= heightOfTile;
            for (int i = 0; i < tiles.Length; i++)
            {
                // A row wrap moves the tile at the top row index in every column, so the whole row
                // moves together.
                tiles[i].verticals[nowTopIdx].SetLocalPosY(nowBottomBorder);
            }

            nowBottomIdx = nowTopIdx;
            nowTopIdx--;
            if (nowTopIdx < 0)
            {
                nowTopIdx = tiles[0].verticals.Length - 1;
            }
            UpdateTiles();
        }

        if (-cacheTrans.localPosition.y > nowTopBorder)
        {
            nowBottomBorder += heightOfTile;
            nowTopBorder += heightOfTile;
            for (int i = 0; i < tiles.Length; i++)
            {
                tiles[i].verticals[nowBottomIdx].SetLocalPosY(nowTopBorder);
            }

            nowTopIdx = nowBottomIdx;
            nowBottomIdx++;
            if (nowBottomIdx >= tiles[0].verticals.Length)
            {
                nowBottomIdx = 0;
            }
            UpdateTiles();
        }
    }

    public void Init()
    {
        cacheGameObj.SetActive(true);

        for (int i = 0; i < tiles.Length; i++)
        {
            for (int j = 0; j < tiles[i].verticals.Length; j++)
            {
                tiles[i].verticals[j].Init(this);
            }
        }
    }

    /// <summary>
    /// Any mission state not listed leaves the tiles hidden. The result is stored only, and nothing
    /// is refreshed here.
    /// </summary>
    public void ResetMissionState(bool isFinalMission, bool isTutorial, bool isFirstStar)
    {
        isShowTiles = false;

        switch (missionState)
        {
            case EnumSpaceLayerMissionState.ALWAYS:
                isShowTiles = true;
                break;
            case EnumSpaceLayerMissionState.FINAL_ON:
                if (isFinalMission)
                {
                    isShowTiles = true;
                }
                break;
            case EnumSpaceLayerMissionState.FINAL_OFF:
                if (false == isFinalMission)
                {
                    isShowTiles = true;
                }
                break;
            case EnumSpaceLayerMissionState.TUTORIAL:
                if (isTutorial)
                {
                    isShowTiles = true;
                }
                break;
            case EnumSpaceLayerMissionState.FIRST_STAR_TUTORIAL:
                if (isFirstStar)
                {
                    isShowTiles = true;
                }
                break;
            default:
                break;
        }
    }

    public void UpdateTiles()
    {
        bool canShowTiles = false;

        // The filter is checked only when the mission state allows showing. In every other case
        // canShowTiles stays false, and every tile is deactivated and told to end its stars.
        if (true == isShowTiles)
        {
            switch (filterType)
            {
                case EnumSpaceLayerFilter.ALWAYS:
                    canShowTiles = true;
                    break;
                case EnumSpaceLayerFilter.FILTER_ON:
                    if (GameController.Instance.enableFilter)
                    {
                        canShowTiles = true;
                    }
                    break;
                case EnumSpaceLayerFilter.FILTER_OFF:
                    if (false == GameController.Instance.enableFilter)
                    {
                        canShowTiles = true;
                    }
                    break;
                default:
                    break;
            }
        }

        for (int i = 0; i < tiles.Length; i++)
        {
            for (int j = 0; j < tiles[i].verticals.Length; j++)
            {
                tiles[i].verticals[j].cacheGameObj.SetActive(canShowTiles);
                tiles[i].verticals[j].UpdateBases(canShowTiles);
            }
        }
    }

    public void ResetLayer()
    {
        nowLeftBorder = 0;
        // Example: 3 columns of width 10 put the right border at 20, the position of the last
        // column, not the far edge of its tile.
        nowRightBorder = (tiles.Length - 1) * widthOfTile;
        nowBottomBorder = 0;
        nowTopBorder = (tiles[0].verticals.Length - 1) * heightOfTile;

        nowLeftIdx = 0;
        nowRightIdx = tiles.Length - 1;
        nowBottomIdx = 0;
        nowTopIdx = tiles[0].verticals.Length - 1;

        // The layer is put back to the origin at the same time, so the borders and the tile
        // positions agree again.
        cacheTrans.localPosition = Vector3.zero;

        for (int x = 0; x < tiles.Length; x++)
        {
            for (int y = 0; y < tiles[x].verticals.Length; y++)
            {
                tiles[x].verticals[y].cacheTrans.localPosition = new Vector3(x * widthOfTile, y * heightOfTile, 0.0f);
            }
        }
    }

    public void MoveToPos(Vector3 pos, Action callback)
    {
        // The target is the opposite of pos, scaled by the layer's speed. Example: pos (4,2,0)
        // with layerSpeed 0.5 gives (-2,-1,0). The tween lasts 0.5 seconds, and a null callback is
        // skipped.
        Vector3 movePos = -pos * layerSpeed;
        cacheTrans.DOMove(movePos, 0.5f).SetEase(Ease.OutQuad).OnComplete(()=> { if (null != callback) { callback(); } });
    }

    public void AddForce(Vector3 move, float drag)
    {
        // Drag is overwritten on every call. Acceleration mode ignores the Rigidbody's mass.
        layerRigidbody.drag = drag;
        layerRigidbody.AddForce(move * layerSpeed, ForceMode.Acceleration);
    }

    /// <summary>
    /// Returns the first match in column-then-row order, or null when no tile holds the key.
    /// </summary>
    public StarBaseData GetStarBaseData(int starKey)
    {
        StarBaseData result = null;

        for (int i = 0; i < tiles.Length; i++)
        {
            for (int j = 0; j < tiles[i].verticals.Length; j++)
            {
                result = tiles[i].verticals[j].GetStarBaseData(starKey);
                if (null != result)
                {
                    return result;
                }
            }
        }

        return null;
    }

    public StarBaseData GetStarBaseData(string starId)
    {
        StarBaseData result = null;

        for (int i = 0; i < tiles.Length; i++)
        {
            for (int j = 0; j < tiles[i].verticals.Length; j++)
            {
                result = tiles[i].verticals[j].GetStarBaseData(starId);
                if (null != result)
                {
                    return result;
                }
            }
        }

        return null;
    }

    /// <summary>
    /// Returns the first tile whose groups hold this exact entry, or null.
    /// </summary>
    public SpaceTileBase GetTileBaseData(StarBaseData starBaseData)
    {
        for (int i = 0; i < tiles.Length; i++)
        {
            for (int j = 0; j < tiles[i].verticals.Length; j++)
            {
                if (tiles[i].verticals[j].CheckIncludeStarBaseData(starBaseData))
                {
                    return tiles[i].verticals[j];
                }
            }
        }

        return null;
    }

    public void FreeAllStarPool()
    {
        for (int i = 0; i < tiles.Length; i++)
        {
            for (int j = 0; j < tiles[i].verticals.Length; j++)
            {
                tiles[i].verticals[j].FreeAllStarPool();
            }
        }
    }

    /// <summary>
    /// Layers of any stars type other than STARS add nothing. The count is checked before each
    /// tile, and each tile checks it again before each star, so the list stops growing once it
    /// reaches detect.
    /// </summary>
    public void GetClosedStars(StarBaseData target, List<StarBaseData> getList, StarGoogleData targetGoogleData)
    {
        if (layerStarsType != EnumSpaceLayerStarsType.STARS)
        {
            return;
        }

        for (int i = 0; i < tiles.Length; i++)
        {
            for (int j = 0; j < tiles[i].verticals.Length; j++)
            {
                if (getList.Count >= targetGoogleData.detect)
                {
                    break;
                }

                tiles[i].verticals[j].GetClosedStars(target, getList, targetGoogleData);
            }
        }
    }
}

[Serializable]
public class SpaceTileBaseGroup
{
    /// <summary>
    /// One column of the grid, indexed by row.
    /// </summary>
    public SpaceTileBase[] verticals;
}
