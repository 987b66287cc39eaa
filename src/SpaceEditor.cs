/*
 * Holds inspector-set fields only: a SpaceController reference, creation count, prefab, tile, area
 * creator and several flags.
 */
using UnityEngine;

using SolvoVik.Utilities;

public class SpaceEditor : MonoBehaviour {

	public SpaceController spaceCtrl;
	public int CreateCnt;
	public GameObject CreatePrefab;
	public SpaceTileBase tileBase;
	public AreaCreater areaCreater;
	public bool isRandomRotation;
	public bool forPc;
	public int StarBaseDataGroupbyTileCount = 10;
}
