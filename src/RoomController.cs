using System;
using System.Collections.Generic;

using UnityEngine;
using DG.Tweening;

using SolvoVik.Utilities;

/// <summary>
/// The ship's room: layers of tiles that the player moves up and down by drag, wheel or the
/// RoomVertical keys while canMoveCamera is set, the hero and the heroine, the room cutscenes, and
/// the room as the save has it (its voltage, whether the heroine has shown up, the hero's skin).
/// </summary>
public class RoomController : TSBaseBehaviour {

	public List<RoomLayerBase> roomLayers;
	public AvatarController heroCtrl;
	public AvatarController heroineCtrl;
	public RoomCutsceneCtrl roomCutsceneCtrl;

	public bool canMoveCamera;

	Vector2 lastTouchPos;

	void Start() {
		heroineCtrl.cacheGameObj.SetActive(!Singleton<SaveInfoManager>.Instance.CheckProgress(EnumGameProgress.HEROINE_SHOW));
		ResetVoltageState();
		ResetAvatarSkin();
	}

	void Update() {
		if (!canMoveCamera) {
			return;
		}
		GameDataController data = TSRootBehaviour<GameDataController>.Instance;

		// Up shows the rooms above, so the layers go down.
		float vertical = Input.GetAxis(SRInput.RoomVertical.Name);
		if (0 != vertical) {
			AddForce(-vertical * data.roomCamKeyboardSpeed, data.roomCamKeyboardDrag);
		}
		float scroll = Input.GetAxis(SRInput.MouseScroll.Name);
		if (0 != scroll) {
			AddForce(-scroll * data.roomCamMousescrollSpeed, data.roomCamMousescrollDrag);
		}

		// The layers follow the finger; one that lands stops their glide.
		if (Input.touchCount > 0) {
			Touch touch = Input.GetTouch(0);
			if (touch.phase == TouchPhase.Began) {
				foreach (RoomLayerBase layer in roomLayers) {
					layer.AddVelocity();
				}
			} else if (touch.phase == TouchPhase.Moved) {
				AddForce((touch.position.y - lastTouchPos.y) * data.roomCamMouseSpeed, data.roomCamMouseDrag);
			}
			lastTouchPos = touch.position;
		}
	}

	void AddForce(float speed, float drag) {
		foreach (RoomLayerBase layer in roomLayers) {
			layer.AddForce(speed, drag);
		}
	}

	/// <summary>
	/// The player has touched a prop: the props' tutorial is done and its hint goes.
	/// </summary>
	public void DoneTutorialRoomProp() {
		if (Singleton<SaveInfoManager>.Instance.RemoveProgress(EnumGameProgress.TUTORIAL_ROOMPROP)) {
			Singleton<SaveInfoManager>.Instance.SaveGame();
			TSRootBehaviour<UIRootController>.Instance.roomHUDCtrl.ResetTutorialRoomProp();
		}
	}

	/// <summary>
	/// The tiles light as the room's voltage state is.
	/// </summary>
	public void ResetVoltageState() {
		EnumRoomAni ani = VoltageState.ALERT == Singleton<SaveInfoManager>.Instance.playerInfo.roomVoltageState ? EnumRoomAni.ALERT : EnumRoomAni.STABLE;
		foreach (RoomTileBase_AniState tile in GetComponentsInChildren<RoomTileBase_AniState>(true)) {
			tile.ShowRoomAnimation(ani);
		}
	}

	/// <summary>
	/// The hero wears the skin of the fashion product the player has on (a product named like an
	/// EnumAvatarSkin member), else the first.
	/// </summary>
	public void ResetAvatarSkin() {
		EnumAvatarSkin skin = EnumAvatarSkin.SKIN_1P;
		foreach (KeyValuePair<EnumProduct, bool> product in Singleton<SaveInfoManager>.Instance.playerInfo.products) {
			if (product.Value && Enum.IsDefined(typeof(EnumAvatarSkin), product.Key.ToString())) {
				skin = (EnumAvatarSkin)Enum.Parse(typeof(EnumAvatarSkin), product.Key.ToString());
			}
		}
		foreach (AvatarSkinBase skinBase in heroCtrl.GetComponentsInChildren<AvatarSkinBase>(true)) {
			skinBase.ChangeSkin(skin);
		}
	}

	/// <summary>
	/// The heroine shows up, in her cutscene.
	/// </summary>
	public void ShowHeroine(Action callback) {
		heroineCtrl.cacheGameObj.SetActive(true);
		roomCutsceneCtrl.PlayRoomCutscene(EnumRoomCutscene.HEROINE_SHOW, callback);
	}

	/// <summary>
	/// Moves the layers in a second until the tile's camera point is at the camera.
	/// </summary>
	public void GotoRoomTile(string tileName, Action callback) {
		RoomTileBase tile = GetRoomTile(tileName);
		float distance = (TSRootBehaviour<CameraGroupController>.Instance.cacheMainCam.transform.position.y - tile.roomTileCameraPos.y) / tile.parentLayerBase.layerSpeed;
		foreach (RoomLayerBase layer in roomLayers) {
			layer.CleanVelocity();
			Tweener tween = layer.MoveToPosY(distance, 1f);
			if (layer == tile.parentLayerBase) {
				tween.OnComplete(() => callback());
			}
		}
	}

	/// <summary>
	/// Puts the hero and the heroine in the tile (the first room when none is named), each at
	/// their place in it.
	/// </summary>
	public void ResetHeroPos(string tileName) {
		Transform tile = GetRoomTile(string.IsNullOrEmpty(tileName) ? ConstValue.FIRSTROOM_NAME : tileName).cacheTrans;
		heroCtrl.cacheTrans.SetParent(tile, false);
		heroineCtrl.cacheTrans.SetParent(tile, false);
	}

	RoomTileBase GetRoomTile(string tileName) {
		foreach (RoomLayerBase layer in roomLayers) {
			RoomTileBase tile = layer.tiles.Find(t => t.name == tileName);
			if (null != tile) {
				return tile;
			}
		}
		return null;
	}
}
