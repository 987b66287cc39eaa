using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using SolvoVik.Utilities;

/// <summary>
/// The database: the save's collection, one entry a collected planet (its names) or memory (the
/// seen cutscene's name), NEW on those not seen yet; a chosen planet shows its description. Close,
/// back or the database key leaves.
/// </summary>
public class UIDatabaseController : TSBaseBehaviour {

	public Transform entryRoot;
	/// <summary>
	/// An entry's text with its "newMark" child, copied once an entry.
	/// </summary>
	public Text entryTemplate;
	public GameObject emptyObj;
	public Text descriptionText;
	public GameObject closeBtn;

	private List<GameObject> entries = new List<GameObject>();
	private Action closeCallback;
	private bool cursorAct;

	private void Awake() {
		EventTriggerListener.Get(closeBtn).onClick = OnCloseClick;
		entryTemplate.gameObject.SetActive(false);
	}

	private void OnEnable() {
		Singleton<PlatformControllerManager>.Instance.RegisterOnBackDown(OnBack);
		Singleton<PlatformControllerManager>.Instance.onDatabaseDown += OnBack;
	}

	private void OnDisable() {
		if (Singleton<PlatformControllerManager>.applicationIsInstance) {
			Singleton<PlatformControllerManager>.Instance.DeregisterOnBackDown(OnBack);
			Singleton<PlatformControllerManager>.Instance.onDatabaseDown -= OnBack;
		}
	}

	/// <summary>
	/// Shows the collection as the save holds it. With clearNew its entries count as seen from now
	/// on: their NEW marks show this once, and the save keeps that.
	/// </summary>
	public void Show(bool isShow, bool clearNew, Action callback) {
		cacheGameObj.SetActive(isShow);
		if (!isShow) {
			return;
		}
		closeCallback = callback;
		cursorAct = TSRootBehaviour<MainController>.Instance.cursorCtrl.GetAndDisableCursorActive();
		Singleton<PlatformControllerManager>.Instance.PushSelectObject();
		ResetEntries();
		if (clearNew) {
			foreach (CollectionInfo info in Singleton<SaveInfoManager>.Instance.playerInfo.collectionInfos) {
				info.isNew = false;
			}
			Singleton<SaveInfoManager>.Instance.SaveGame();
		}
	}

	private void ResetEntries() {
		foreach (GameObject entry in entries) {
			Destroy(entry);
		}
		entries.Clear();
		List<CollectionInfo> infos = Singleton<SaveInfoManager>.Instance.playerInfo.collectionInfos;
		for (int i = 0; i < infos.Count; i++) {
			Text entry = Instantiate(entryTemplate, entryRoot, false);
			entry.name = "entry" + i;
			entry.text = infos[i].isMemory ? infos[i].collectionId.ToLocalText() : string.Format("{0}\n{1}", infos[i].planetName, infos[i].systemName);
			entry.transform.Find("newMark").gameObject.SetActive(infos[i].isNew);
			entry.gameObject.SetActive(true);
			EventTriggerListener.Get(entry.gameObject).onClick = OnEntryClick;
			entries.Add(entry.gameObject);
		}
		emptyObj.SetActive(0 == infos.Count);
		descriptionText.text = string.Empty;
		if (entries.Count > 0) {
			Singleton<PlatformControllerManager>.Instance.SetSelectObject(entries[0]);
		}
	}

	private void OnEntryClick(GameObject obj) {
		CollectionInfo info = Singleton<SaveInfoManager>.Instance.playerInfo.collectionInfos[entries.IndexOf(obj)];
		Singleton<AnalyticManager>.Instance.SendDatabase(info.collectionId);
		descriptionText.text = info.isMemory ? string.Empty : (ConstValue.LOCKEY_PLANETDESCRIPTION + info.collectionId).ToLocalText();
	}

	private void OnBack(bool isDown) {
		OnCloseClick(closeBtn);
	}

	private void OnCloseClick(GameObject obj) {
		TSRootBehaviour<AudioController>.Instance.PlayAudioDefault(AudioDefault.AudioCallType.Option_BtnClose);
		TSRootBehaviour<MainController>.Instance.cursorCtrl.SetCursorActive(cursorAct);
		Singleton<PlatformControllerManager>.Instance.PopSelectObject();
		cacheGameObj.SetActive(false);
		if (null != closeCallback) {
			closeCallback();
		}
	}
}
