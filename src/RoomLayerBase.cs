/*
 * Lays out one vertical stack of room tiles and keeps that layer scrolling within the stack's
 * limits. ResetLayer places the tiles and records the world positions of the first and last tile
 * as upper and bottom edges. While isLockPos is set, Update compares the layer's negated y with
 * those edges and, when past one, zeroes the Rigidbody2D velocity and eases back. Callers move the
 * layer by force, by direct y or by tween, each scaled by layerSpeed.
 */
using System.Collections.Generic;

using UnityEngine;
using DG.Tweening;

using SolvoVik.Utilities;
using SolvoVik.Utilities.Extensions;
using SolvoVik.Utilities.Attributes;

public class RoomLayerBase: TSBaseBehaviour {

	/// <summary>
	/// Found lazily on first read and cached.
	/// </summary>
	private RoomController _RoomCtrl;
	public RoomController roomCtrl {
		get {
			if( null == _RoomCtrl ) {
				_RoomCtrl = GetComponentInParent<RoomController>();
			}

			return _RoomCtrl;
		}
	}

	[ContextMenuItem("Reset Tiles", "ResetLayer")]
	public RoomLayerBase refLayer;

	[ContextMenuItem("Reset Tiles", "ResetLayer")]
	public float heightOfTile;
	public List<RoomTileBase> tiles;

	/// <summary> upper: y is smaller. e.g.upper(-10) > bottom(-400) </summary>
	public Vector3 upperEdgePos = Vector3.zero;

	/// <summary> bottom: y is bigger.    </summary>
	public Vector3 bottomEdgePos = Vector3.zero;

	private Rigidbody2D layerRigidbody;

	[Range(0.01f, 10)]
	public float layerSpeed = 1f;

	[HideInInspector]
	public bool isLockPos = true;
		
	/// <summary>
	/// ResetLayer does not touch the rigidbody, so it can run before layerRigidbody is assigned.
	/// </summary>
	void Awake() {
		ResetLayer();

		layerRigidbody = cacheGameObj.GetComponent<Rigidbody2D>();
		isLockPos = true;
	}

	public void ResetLayer() {
		// Moving the layer to the origin first makes the recorded edge positions independent of
		// where the layer had scrolled.
		cacheTrans.position = Vector3.zero;

		// With a reference layer, tiles are stacked edge to edge from the reference sprites'
		// scaled heights; without one, they are spaced by the fixed heightOfTile.
		if( null != refLayer ) {
			var refTiles = refLayer.tiles;
			if (refTiles.Count != tiles.Count) {
				Debug.LogError("refTiles Count != tiles.Count");
				return;
			}

			Vector3 pos = Vector3.zero;

			for (int i = 0; i < refTiles.Count; i++) {
				if (0 == i) {
					pos = refTiles[i].cacheTrans.localPosition;

					// Skipped when both layers share the same list instance, as the tile is
					// already there.
					if (refTiles != tiles) {
						tiles[i].cacheTrans.localPosition = pos;
					}

					upperEdgePos = tiles[i].cacheTrans.position;
				}

				var refSprRdr = refTiles[i].GetComponent<SpriteRenderer>();

				// Half of tile i's height is added before placing it and half after, so with
				// heights 4 and 6 and the first tile at y 0, tile 1 lands at -5.
				pos.y += -( refSprRdr.sprite.bounds.size.y * refSprRdr.transform.localScale.y ) / 2f;

				if (0 == i)
					continue;

				tiles[i].cacheTrans.localPosition = pos;

				if( refTiles.Count - 1 == i) {
					bottomEdgePos = tiles[i].cacheTrans.position;
				}

				pos.y += -(refSprRdr.sprite.bounds.size.y * refSprRdr.transform.localScale.y) / 2f;

			}
		} else {
			Vector3 pos = Vector3.zero;

			for (int i = 0; i < tiles.Count; i++) {
				if (0 == i) {
					pos = tiles[i].cacheTrans.localPosition;
					upperEdgePos = tiles[i].cacheTrans.position;
				}else {
					// With heightOfTile 10 and the first tile at y 0, the tiles sit at 0, -10, -20
					// and so on.
					tiles[i].cacheTrans.localPosition = new Vector3(pos.x, pos.y - i * heightOfTile, pos.z);
					bottomEdgePos = tiles[i].cacheTrans.position;
				}
			}

		}
	}

	void Update() {
		if( !isLockPos ) {
			return;
		}

		// Allowed layer y runs from -upperEdgePos.y to -bottomEdgePos.y; outside that range, each
		// frame closes 10% of the gap and resets x and z to 0.
		if( -cacheTrans.position.y > upperEdgePos.y ) {
			CleanVelocity();

			cacheTrans.position = new Vector3(0, Mathf.Lerp(cacheTrans.position.y, -upperEdgePos.y, 0.1f), 0);
		}
		else if ( -cacheTrans.position.y < bottomEdgePos.y ) {
			CleanVelocity();

			cacheTrans.position = new Vector3(0, Mathf.Lerp(cacheTrans.position.y, -bottomEdgePos.y, 0.1f), 0);
		}
	}

	/// <summary>
	/// Drag is overwritten on every call.
	/// </summary>
	public void AddForce(float speed, float drag) {
		layerRigidbody.drag = drag;
		layerRigidbody.AddForce(new Vector2(0, speed * layerSpeed));
	}

	public void AddVelocity() {
		// The impulse is 90% of the current velocity in reverse; with mass 1, a velocity of 10
		// drops to 1.
		layerRigidbody.AddForce(-layerRigidbody.velocity * 0.9f, ForceMode2D.Impulse);
	}

	public void CleanVelocity() {
		layerRigidbody.velocity = Vector3.zero;
	}


	public void SetPosY(float targetY) {
		targetY *= layerSpeed;

		var curPos = cacheTrans.localPosition;
		curPos.y = targetY;
		cacheTrans.localPosition = curPos;
	}

	public Tweener MoveToPosY(float targetY, float duration) {
		targetY *= layerSpeed;

		// SetRelative makes targetY an offset from the current world y, unlike SetPosY, which sets
		// local y outright; with layerSpeed 0.5, targetY 10 moves the layer up by 5.
		return cacheTrans.DOMoveY(targetY, duration).SetRelative().SetEase(Ease.InOutSine);
	}
}
