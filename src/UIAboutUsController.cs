/*
 * Runs the about-us panel. Awake wires every link button and the close button once, and
 * OnEnable/OnDisable hook the back and about-us keys only while the panel is active. Show stores
 * the cursor state and the current selection before opening. Every way of closing goes through
 * OnCloseClick, which restores both and then calls the caller's callback.
 */
using System;
using UnityEngine;
using SolvoVik.Utilities;

/// <summary>
/// About us: one button a link of the studio (each opens its page and is reported by name) and a
/// close button; back or the about-us key closes it too.
/// </summary>
public class UIAboutUsController : TSBaseBehaviour {

	/// <summary>
	/// One button a link, in EnumAboutUs order.
	/// </summary>
	public GameObject[] linkBtns;
	public GameObject closeBtn;

	/// <summary>
	/// OnLinkClick uses a button's index in linkBtns both as the EnumAboutUs value reported and as
	/// the index into this array, so the two orders must agree.
	/// </summary>
	private static readonly string[] links = { ConstValue.FACEBOOK_LINK, ConstValue.TWITTER_LINK, ConstValue.WEIBO_LINK, ConstValue.WEB_LINK, ConstValue.RATEUS_LINK };

	private Action closeCallback;
	/// <summary>
	/// The cursor state from before Show, put back by OnCloseClick.
	/// </summary>
	private bool cursorAct;

	private void Awake() {
		for (int i = 0; i < linkBtns.Length; i++) {
			EventTriggerListener.Get(linkBtns[i]).onClick = OnLinkClick;
		}
		EventTriggerListener.Get(closeBtn).onClick = OnCloseClick;
	}

	private void OnEnable() {
		Singleton<PlatformControllerManager>.Instance.RegisterOnBackDown(OnBack);
		Singleton<PlatformControllerManager>.Instance.onAboutUsDown += OnBack;
	}

	private void OnDisable() {
		if (Singleton<PlatformControllerManager>.applicationIsInstance) {
			Singleton<PlatformControllerManager>.Instance.DeregisterOnBackDown(OnBack);
			Singleton<PlatformControllerManager>.Instance.onAboutUsDown -= OnBack;
		}
	}

	public void Show(bool isShow, Action callback) {
		cacheGameObj.SetActive(isShow);
		// Hiding through Show(false) neither restores the cursor nor pops the selection, and it
		// skips the callback.
		if (!isShow) {
			return;
		}
		closeCallback = callback;
		cursorAct = TSRootBehaviour<MainController>.Instance.cursorCtrl.GetAndDisableCursorActive();
		// Paired with PopSelectObject in OnCloseClick.
		Singleton<PlatformControllerManager>.Instance.PushSelectObject();
		Singleton<PlatformControllerManager>.Instance.SetSelectObject(linkBtns[0]);
	}

	/// <summary>
	/// isDown is ignored, so the back and about-us keys close exactly like the close button, with
	/// its sound and callback.
	/// </summary>
	private void OnBack(bool isDown) {
		OnCloseClick(closeBtn);
	}

	private void OnLinkClick(GameObject obj) {
		int index = Array.IndexOf(linkBtns, obj);
		TSRootBehaviour<AudioController>.Instance.PlayAudioRoomHUD(AudioRoomHUD.AudioCallType.BtnOptions);
		Singleton<AnalyticManager>.Instance.SendAboutUs((EnumAboutUs)index);
		Application.OpenURL(links[index]);
	}

	private void OnCloseClick(GameObject obj) {
		TSRootBehaviour<AudioController>.Instance.PlayAudioDefault(AudioDefault.AudioCallType.Option_BtnClose);
		TSRootBehaviour<MainController>.Instance.cursorCtrl.SetCursorActive(cursorAct);
		Singleton<PlatformControllerManager>.Instance.PopSelectObject();
		cacheGameObj.SetActive(false);
		// The callback runs only after the panel is already inactive.
		if (null != closeCallback) {
			closeCallback();
		}
	}
}
