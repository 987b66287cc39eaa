using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using DG.Tweening;
using Facebook.Unity;

/// <summary>
/// Values are implicit from zero, so inserting or reordering a member renumbers every member after
/// it.
/// </summary>
public enum EnumGameProgress 
{
	TUTORIAL_TITLE,				//튜토리얼 타이틀
	INTRO_CUTSCENE,				//인트로 컷신
	HEROINE_SHOW,				//히로인 등장 연출
	TUTORIAL_ROOMHUD,			//튜토리얼 하우스 HUD
	TUTORIAL_MISSION,			//튜토리얼 미션
	TUTORIAL_DETECTOR,			//튜토리얼 감지기
	ENABLE_DETECTOR,			//기능 개방 감지기
	TUTORIAL_FILTER,			//튜토리얼 필터
	ENABLE_FILTER,				//기능 개방 필터
	ENABLE_BLACKOUT,			//기능 개방 블랙아웃
	HINT_MISSION,				//힌트 미션
	HINT_SECTION,				//힌트 섹션
	HINT_NAI_DIAL,
	PAYWALL,					//페이월
	FINAL_MISSION,				//막판 미션
	TUTORIAL_SCAN_AGAIN,
	HINT_FIRSTSTAR,
	UI_TARGET_SECTION,
	UI_TARGET_ZONE,
	HINT_TARGET_SECTION,
	TUTORIAL_ROOMMOVE_KEYBOARD,
	FREE_MODE,

	TUTORIAL_ROOMPROP,
	TUTORIAL_SPACEMOVE,
	/// <summary>
	/// Keep last; its value equals the number of members above it.
	/// </summary>
	MAX
}
