// The ship's room of the scene "Game": RoomController with one layer of room tiles (each with its "BlackLight" child
// and an animator of the voltage states), the props named by their story ids, the pet, the hero (with his skins) and
// the heroine, and the room cutscenes.
using System;
using System.Collections.Generic;
using UnityEngine;

public static class RoomBuilder
{
  public static RoomController Build(Transform parent)
  {
    var room = Part("Room", parent, typeof(RoomController)).GetComponent<RoomController>();

    var layer = Part("RoomLayer", room.transform, typeof(Rigidbody2D), typeof(RoomLayerBase)).GetComponent<RoomLayerBase>();
    layer.heightOfTile = 19.2f;
    layer.tiles = new List<RoomTileBase>();
    room.roomLayers = new List<RoomLayerBase> { layer };
    // A single animator controller is built here and shared by all three tiles; its two states
    // take the names of EnumRoomAni.STABLE and EnumRoomAni.ALERT.
    var lights = new RuntimeAnimatorController().AddState(EnumRoomAni.STABLE.ToString()).AddState(EnumRoomAni.ALERT.ToString());
    // The loop adds the tiles in this name order, so the first name becomes tiles[0], the central
    // tile, and the last becomes tiles[2], the exit tile.
    foreach (string name in new[] { ConstValue.FIRSTROOM_NAME, "Tile02_LivingRoom", ConstValue.LASTROOM_NAME })
    {
      GameObject tile = Part(name, layer.transform, typeof(Animator), typeof(RoomTileBase), typeof(RoomTileBase_AniState));
      tile.tag = ConstValue.TAG_ROOMTILE;
      tile.GetComponent<Animator>().runtimeAnimatorController = lights;
      tile.GetComponent<RoomTileBase>().roomTileCameraOffset = 0f;
      Part("BlackLight", tile.transform, typeof(BoxCollider));
      layer.tiles.Add(tile.GetComponent<RoomTileBase>());
    }
    // These indices depend on the loop's name order above: 0 is the first room, 1
    // "Tile02_LivingRoom" and 2 the last room.
    Transform central = layer.tiles[0].transform, living = layer.tiles[1].transform, exit = layer.tiles[2].transform;

    Part("Prop_Telescope", central, typeof(RoomPropWithState));
    Part("Prop_Photo", living, typeof(RoomPropBase));
    // The wardrobe's lockObj and unlockObj are empty children, and only its fields connect them to
    // it.
    var wardrobe = Part("Prop_Wardrobe", living).AddComponent<RoomPropIAPBase>();
    wardrobe.iapId = "Fashion_Skin2P";
    wardrobe.lockStoryId = "Prop_Wardrobe_Lock";
    wardrobe.unlockObj = Part("unlockObj", wardrobe.transform);
    wardrobe.lockObj = Part("lockObj", wardrobe.transform);
    Part("Prop_AboutUs", exit, typeof(RoomPropAboutUs));

    var pet = Part("Pet", central, typeof(Animator)).AddComponent<PetController>();
    // The pet stands 6 units below the central tile's origin, at the depth ConstValue.PET_Z.
    pet.transform.localPosition = new Vector3(0, -6, ConstValue.PET_Z);
    pet.useStoryId = "Pet_1";
    pet.animator = pet.GetComponent<Animator>();
    Part("PetSprite", pet.transform, typeof(SpriteRenderer), typeof(SortingGroup));

    room.heroCtrl = Avatar("Hero", central, -2f);
    var skin = Part("HeroSkin", room.heroCtrl.transform, typeof(SpriteRenderer), typeof(AvatarSkinBase)).GetComponent<AvatarSkinBase>();
    skin.spriteRenderer = skin.GetComponent<SpriteRenderer>();
    // Six sprites are loaded in order, "Avatar/Hero_Skin1P" to "Avatar/Hero_Skin6P", so skins[0]
    // is 1P and skins[5] is 6P.
    Sprite[] skins = Array.ConvertAll(new[] { "1P", "2P", "3P", "4P", "5P", "6P" }, s => Resources.Load<Sprite>("Avatar/Hero_Skin" + s));
    skin.skin_1p = skins[0]; skin.skin_2p = skins[1]; skin.skin_3p = skins[2];
    skin.skin_4p = skins[3]; skin.skin_5p = skins[4]; skin.skin_6p = skins[5];
    room.heroineCtrl = Avatar("Heroine", central, 2f);

    // Beside the room, so that they play while the room is hidden.
    room.roomCutsceneCtrl = Part("RoomCutscenes", parent, typeof(RoomCutsceneCtrl)).GetComponent<RoomCutsceneCtrl>();
    // Each EnumRoomCutscene value gets one inactive cutscene, 2 seconds long, and the cutscenes
    // list takes them in the enum's order.
    foreach (EnumRoomCutscene cut in Enum.GetValues(typeof(EnumRoomCutscene)))
    {
      var cutscene = Part(cut.ToString(), room.roomCutsceneCtrl.transform, typeof(CinemaDirector.Cutscene)).GetComponent<CinemaDirector.Cutscene>();
      cutscene.Duration = 2f;
      cutscene.gameObject.SetActive(false);
      room.roomCutsceneCtrl.cutscenes.Add(cutscene);
    }

    return room;
  }

  /// <summary>The hero or the heroine, standing at x in the tile, in front of it.</summary>
  static AvatarController Avatar(string name, Transform tile, float x)
  {
    var avatar = Part(name, tile, typeof(Animator), typeof(SpriteRenderer)).AddComponent<AvatarController>();
    // Both avatars share y -5 and the depth HERO_Z, so only x sets them apart: the hero at -2 and
    // the heroine at 2.
    avatar.transform.localPosition = new Vector3(x, -5, ConstValue.HERO_Z);
    avatar.animator = avatar.GetComponent<Animator>();
    return avatar;
  }

  /// <summary>
  /// Unlike SceneKit.Make, Part adds no RectTransform, and SetParent keeps local values, so any
  /// localPosition set afterwards is relative to the parent.
  /// </summary>
  static GameObject Part(string name, Transform parent, params Type[] components)
  {
    var go = new GameObject(name, components);
    go.transform.SetParent(parent, false);
    return go;
  }
}
