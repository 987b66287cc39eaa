/*
 * Represents one room tile, supplying a camera target offset from its position and logging click
 * positions to a heatmap.
 */
using UnityEngine;
using UnityEngine.EventSystems;

using SolvoVik.Utilities;
using SolvoVik.Utilities.Attributes;
using SolvoVik.Utilities.Extensions;


public class RoomTileBase : TSBaseBehaviour {
	[ReadOnly]
	public RoomLayerBase parentLayerBase;

    public float roomTileCameraOffset = -5f;

    public Vector3 roomTileCameraPos
    {
        // With offset -5 and a tile at world y 20, the camera target y is 15.
        get { var pos = transform.position; pos.y += roomTileCameraOffset; return pos; }
    }

    void Awake() {
        parentLayerBase = GetComponentInParent<RoomLayerBase> ();
		EventTriggerListener.Get(gameObject).onPointerClick = OnRoomClick;
    }

	void OnRoomClick(GameObject obj, PointerEventData eventData) {
		// Adds the hit point's offset from the tile to the tile's local position, giving a point
		// in the parent's space when the parent has no rotation or scale.
		var pos = obj.transform.localPosition - obj.transform.position + eventData.pointerCurrentRaycast.worldPosition;
		Singleton<HeatmapManager>.Instance.LogEvent ("UI_RoomClick", pos);
	}
}
