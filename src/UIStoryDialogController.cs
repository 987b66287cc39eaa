/*
 * Shows a list of story entries one at a time, each as a dialogue, item or note panel whose text
 * types out through a tween. Show stores the list and close callback and takes over the cursor and
 * selection with JoystickStart. It then shows the first entry either at once or after a 3.5 s
 * transfer screen. Each next input (button, platform next event or Android back) completes the
 * running tween or advances to the next entry. When the list runs out, ShowMsg calls End, which
 * restores the cursor and selection, hides the panel and runs the callback.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using System;
using DG.Tweening;
using DG.Tweening.Core;
using DG.Tweening.Plugins.Options;
using SolvoVik.Utilities;
using SolvoVik.Utilities.Extensions;
using SolvoVik.Utilities.Templates;

/// <summary>
/// Pairs a transfer icon value with the GameObject that ShowTransfer enables for it.
/// </summary>
[Serializable]
public class DialogTransferIcon : EnumObjectTemplate<EnumDialogTransferIcon, GameObject> {
}

public class UIStoryDialogController : TSBaseBehaviour {

	public GameObject nextBtn;

	[Header("Dialogue")]
	public GameObject dialogObj;
	public Image dialogAvatarImg;
	public Text dialogMsgText;
	public GameObject dialogNext;
	public GameObject topLineObj;
	public Animator dialogAnimator;
	public Text dialogAvatarName;

	[Header("Item")]
	public Image dialogItemImg;
	public GameObject dialogItemBg;
	public GameObject dialogItemTopBg;

	[Header("Note")]
	public GameObject noteObj;
	public Image noteAvatarImg;
	public Text noteMsgText;
	public Animator noteAnimator;

	public GameObject transferObj;

	[Range(0.01f, 1)]
	public float secOfChar = 0.1f;

	public DialogTransferIcon[] transferIcons;

	public Text noteAvatarName;

	/// <summary>
	/// Index of the next entry to show. ShowMsg increments it after setting an entry up.
	/// </summary>
	private int nowMsgIdx;
	private List<StoryReportData> msgDatas;

	private Tweener msgTween;
	/// <summary>
	/// While true, next input is ignored so the transfer screen cannot be skipped.
	/// </summary>
	private bool waitTransfer;

	/// <summary>
	/// Spaces Android back presses at least 0.05 s apart.
	/// </summary>
	private float timerAndroidBackBtn;

	private bool cursorAct;

	private Action closeCallback;

	private void Awake() {
		EventTriggerListener.Get(nextBtn).onClick = OnNextClick;
	}

	void OnEnable() {
		Singleton<PlatformControllerManager>.Instance.onNextDown += OnNextDown;
	}

	void OnDisable() {
		// Instance is touched only when applicationIsInstance reports that the manager exists.
		if (Singleton<PlatformControllerManager>.applicationIsInstance) {
			Singleton<PlatformControllerManager>.Instance.onNextDown -= OnNextDown;
		}
	}

	/// <summary>
	/// isDown is ignored, so every event counts as a click.
	/// </summary>
	void OnNextDown(bool isDown) {
		OnNextClick(nextBtn);
	}

	private void Update() {
		timerAndroidBackBtn -= Time.deltaTime;
		if (timerAndroidBackBtn <= 0 && Singleton<PlatformControllerManager>.Instance.AndroidBackBtnDown()) {
			OnNextClick(nextBtn);
			timerAndroidBackBtn = 0.05f;
		}
	}

	public void Show(List<StoryReportData> datas, bool enableEntry, EnumDialogTransferIcon transferIcon, Action callback) {
		timerAndroidBackBtn = 0;
		closeCallback = callback;
		nowMsgIdx = 0;
		msgDatas = datas;
		// JoystickStart runs before the null check so that End's JoystickEnd always has a matching
		// start.
		JoystickStart();
		if (msgDatas == null) {
			Debug.LogError("UIStoryDialogController msgDatas null");
			End();
			return;
		}

		cacheGameObj.SetActive(true);
		switch (transferIcon) {
			case EnumDialogTransferIcon.NONE:
				// enableEntry applies only here; after a transfer, the first entry shows without
				// the ENTRY trigger.
				ShowMsg(enableEntry);
				break;
			default:
				waitTransfer = true;
				ShowTransfer(transferIcon, () => {
					waitTransfer = false;
					ShowMsg();
				});
				break;
		}
	}

	private void JoystickStart() {
		cursorAct = TSRootBehaviour<MainController>.Instance.cursorCtrl.GetAndDisableCursorActive();
		Singleton<PlatformControllerManager>.Instance.PushSelectObject();
	}

	private void JoystickEnd() {
		TSRootBehaviour<MainController>.Instance.cursorCtrl.SetCursorActive(cursorAct);
		Singleton<PlatformControllerManager>.Instance.PopSelectObject();
	}

	private void ShowMsg(bool isEntry = false) {
		// Reaching the end of the list closes the dialog through End.
		if (msgDatas == null || nowMsgIdx >= msgDatas.Count) {
			End();
			return;
		}

		// Everything is hidden first, so each entry type turns on only its own parts.
		dialogAvatarImg.gameObject.SetActive(false);
		dialogAvatarName.gameObject.SetActive(false);
		dialogItemImg.gameObject.SetActive(false);
		dialogItemBg.SetActive(false);
		dialogItemTopBg.SetActive(false);
		dialogMsgText.gameObject.SetActive(false);
		dialogNext.SetActive(false);
		topLineObj.SetActive(false);

		noteAvatarImg.gameObject.SetActive(false);
		noteAvatarName.gameObject.SetActive(false);
		noteMsgText.gameObject.SetActive(false);
		transferObj.SetActive(false);

		Image avatarImg = null;
		Text nameText = null;
		Image itemImg = null;
		Text msgText = null;
		GameObject next = null;
		AudioDefault.AudioCallType runTextType = AudioDefault.AudioCallType.Dialogue_DefRunText;

		StoryReportData drd = msgDatas[nowMsgIdx];
		switch (drd.type) {
			case EnumStoryReportType.DIALOGUE:
				dialogObj.SetActive(true);
				noteObj.SetActive(false);
				if (isEntry) {
					dialogAnimator.SetTrigger("ENTRY");
				}
				avatarImg = dialogAvatarImg;
				nameText = dialogAvatarName;
				msgText = dialogMsgText;
				next = dialogNext;
				topLineObj.SetActive(true);
				break;

			case EnumStoryReportType.ITEM:
				dialogObj.SetActive(true);
				noteObj.SetActive(false);
				if (isEntry) {
					dialogAnimator.SetTrigger("ENTRY");
				}
				avatarImg = dialogAvatarImg;
				nameText = dialogAvatarName;
				msgText = dialogMsgText;
				itemImg = dialogItemImg;
				next = dialogNext;
				dialogItemBg.SetActive(true);
				dialogItemTopBg.SetActive(true);
				break;

			// Notes get no next marker and no item image, and they use the note typing sound.
			case EnumStoryReportType.NOTE:
				dialogObj.SetActive(false);
				noteObj.SetActive(true);
				if (isEntry) {
					noteAnimator.SetTrigger("ENTRY");
				}
				avatarImg = noteAvatarImg;
				nameText = noteAvatarName;
				msgText = noteMsgText;
				runTextType = AudioDefault.AudioCallType.Dialogue_NoteRunText;
				break;
		}

		if (null != avatarImg && !drd.avatar.Equals(string.Empty)) {
			string cacheAvatarImgStr = drd.avatar;
			// For the Ai dialoguer, the avatar key is rewritten before lookup; a missing sprite
			// leaves the avatar hidden.
			if (drd.dialoguer.Equals("Ai")) {
				cacheAvatarImgStr = cacheAvatarImgStr.Replace("Ai", "LisaAi");
			}
			Sprite avatarSprite = Singleton<ResourceManager>.Instance.GetAvatarImg(cacheAvatarImgStr);
			if (null != avatarSprite) {
				avatarImg.sprite = avatarSprite;
				avatarImg.gameObject.SetActive(true);
				avatarImg.SetNativeSize();
			}
		}

		if (null != itemImg && !drd.item.Equals(string.Empty)) {
			itemImg.sprite = Singleton<ResourceManager>.Instance.GetItemImg(drd.item);
			itemImg.SetNativeSize();
			itemImg.gameObject.SetActive(true);
		}
		
		if (null != nameText) {
			// The name key is the LOCKEY_AVATAR prefix followed by the dialoguer.
			string nameStr = ConstValue.LOCKEY_AVATAR + drd.dialoguer;
			nameText.text = TSSingleton<LocalizationManager>.Instance.GetLocalizationString(nameStr);
			nameText.gameObject.SetActive(true);
		}
		
		if (null != msgText) {
			string msgStr = TSSingleton<LocalizationManager>.Instance.GetLocalizationString(drd.locKey);
			// The duration comes from the length before line breaks are inserted, so the breaks do
			// not slow the typing.
			float timer = msgStr.Length * secOfChar;
			if (TSSingleton<LocalizationManager>.Instance.CheckRoman()) {
				msgStr = msgStr.AddChangeLineSymbol(TSRootBehaviour<UIRootController>.Instance.charOfLine);
			}
			msgText.text = string.Empty;
			msgText.gameObject.SetActive(true);
			// The start plays the looping typing sound and completion stops it. Nulling msgTween
			// on completion makes the next input advance instead of completing.
			msgTween = msgText.DOText(msgStr, timer).SetAutoKill(true).
				OnStart(() => { TSRootBehaviour<AudioController>.Instance.PlayAudioDefaultLoop(runTextType); })
				.OnComplete(() => {
					TSRootBehaviour<AudioController>.Instance.StopSfxLoopAudio();
					if (null != next) {
						// nowMsgIdx has already been incremented, so on the last entry it equals
						// Count and the marker stays hidden.
						if (nowMsgIdx >= msgDatas.Count) {
							next.SetActive(false);
						} else if (null != next) {
							next.SetActive(true);
						}
					}
					msgTween = null;
			});
		}

		// Hero animations play only when a GameController instance exists.
		if (null != TSRootBehaviour<GameController>.Instance) {
			TSRootBehaviour<GameController>.Instance.roomCtrl.heroCtrl.PlayAni(drd.heroAni);
		}

		if (null != TSRootBehaviour<GameController>.Instance) {
			TSRootBehaviour<GameController>.Instance.roomCtrl.heroineCtrl.PlayAni(drd.heroineAni);
		}

		// The increment comes after setup, so the completion callback sees the index of the entry
		// after this one.
		nowMsgIdx++;
	}

	private void ShowTransfer(EnumDialogTransferIcon transferIcon, Action callback) {
		dialogObj.SetActive(false);
		noteObj.SetActive(true);
		StoryReportData drd = msgDatas[nowMsgIdx];
		Sprite avatarSprite = Singleton<ResourceManager>.Instance.GetAvatarImg(drd.avatar);
		if (null != avatarSprite) {
			noteAvatarImg.sprite = avatarSprite;
			noteAvatarImg.gameObject.SetActive(true);
			noteAvatarImg.SetNativeSize();
		}
		string nameStr = ConstValue.LOCKEY_AVATAR + drd.dialoguer;
		noteAvatarName.text = string.Format("{0}", TSSingleton<LocalizationManager>.Instance.GetLocalizationString(nameStr));
		noteAvatarName.gameObject.SetActive(true);
		noteMsgText.gameObject.SetActive(false);
		transferObj.SetActive(true);
		for (int i=0;i<transferIcons.Length;i++) {
			transferIcons[i].item.SetActive(false);
		}
		for (int i=0;i<transferIcons.Length;i++) {
			if (transferIcons[i].type == transferIcon) {
				transferIcons[i].item.SetActive(true);
				break;
			}
		}
		// The callback clears waitTransfer and shows the first entry after 3.5 s.
		StartCoroutine(TSUtil.WaitForSeconds(3.5f, callback));
	}

	private void End() {
		JoystickEnd();
		cacheGameObj.SetActive(false);
		if (closeCallback != null) {
			closeCallback();
		}
	}

	private void OnNextClick(GameObject obj) {
		if (waitTransfer) {
			return;
		}
		TSRootBehaviour<AudioController>.Instance.PlayAudioDefault(AudioDefault.AudioCallType.Dialogue_Next);
		// The first press finishes the typing at once (running OnComplete), and the next press
		// advances.
		if (msgTween!=null) {
			msgTween.Complete();
		} else {
			ShowMsg();
		}
	}
}
