using System;
using UnityEngine;

/// <summary>
/// The coordinates of space. Space wraps around every spaceSize; it is cut into cells of areaSize,
/// numbered from 1 left to right (areaX) and bottom to top (areaY). A cell named in sectionLocKeys
/// ("CoordiateBase_" + the column's letter + the row's number, e.g. A1) is a section; space is
/// also cut into vertical zones of equal width, one a key of zoneLocKeys. Points are given as
/// space's own positions (a star's worldPos); the view is the point the main layer has been moved
/// off by.
/// </summary>
public class CoordinateController : MonoBehaviour
{
	public Vector2 spaceSize = new Vector2(60f, 80f);
	public Vector2 areaSize = new Vector2(10f, 10f);
	public string[] sectionLocKeys;
	public string[] zoneLocKeys;

	private SpaceController spaceCtrl;

	private void Awake()
	{
		spaceCtrl = GetComponent<SpaceController>();
	}

	public CoordinateInfo GetCoordinateInfoForSpace()
	{
		return GetCoordinateInfo(GetViewPos());
	}

	public CoordinateInfo GetCoordinateInfoForMissionHint(Vector3 checkPos)
	{
		return GetCoordinateInfo(checkPos);
	}

	/// <summary>
	/// The target's offset from the view the short way round space, e.g. a target at x 55 seen from
	/// x 5 in a space 60 wide lies 10 to the left.
	/// </summary>
	public Vector2 GetOffsetFromView(Vector3 targetPos)
	{
		Vector3 viewPos = GetViewPos();
		return new Vector2(ShortOffset(targetPos.x - viewPos.x, spaceSize.x), ShortOffset(targetPos.y - viewPos.y, spaceSize.y));
	}

	/// <summary>
	/// Where the view is in space: the layers move opposite to it, at their own speed.
	/// </summary>
	public Vector3 GetViewPos()
	{
		SpaceLayerBase mainLayer = spaceCtrl.spaceLayerBases[0];
		return -mainLayer.cacheTrans.localPosition / mainLayer.layerSpeed;
	}

	private CoordinateInfo GetCoordinateInfo(Vector3 pos)
	{
		float x = Wrap(pos.x, spaceSize.x);
		float y = Wrap(pos.y, spaceSize.y);
		CoordinateInfo info = new CoordinateInfo();
		info.areaX = (int)(x / areaSize.x) + 1;
		info.areaY = (int)(y / areaSize.y) + 1;
		string sectionKey = string.Format("CoordiateBase_{0}{1}", (char)('A' + info.areaX - 1), info.areaY);
		info.areaLocKey = Array.IndexOf(sectionLocKeys, sectionKey) >= 0 ? sectionKey : string.Empty;
		info.subAreaLocKey = zoneLocKeys[(int)(x * zoneLocKeys.Length / spaceSize.x)];
		return info;
	}

	/// <summary>
	/// Into 0 to size: -5 in a space 60 wide is 55.
	/// </summary>
	private static float Wrap(float value, float size)
	{
		float wrapped = Mathf.Repeat(value, size);
		// A value a hair below 0 rounds up to size itself, which is 0 again.
		return wrapped >= size ? 0f : wrapped;
	}

	private static float ShortOffset(float offset, float size)
	{
		float wrapped = Wrap(offset, size);
		return wrapped > size / 2 ? wrapped - size : wrapped;
	}
}
