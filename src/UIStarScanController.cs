/*
 * Plays the star scan effect. ShowEffect picks an animator trigger by star type, and for ordinary
 * stars EffectInit decides which exo slots appear, which slot carries the mission score and what
 * percentages the others show. The animator drives the rest: entering WaitNumEffect starts a
 * coroutine that spins the percentages, reveals them and then triggers win or fail. Leaving
 * StarScanEnd undoes the blur if OnCloseCrosshair applied it, restores the crosshair, hides the
 * panel and runs the callback given to ShowEffect.
 */
using SolvoVik.Utilities.Animation;
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using System;
using SolvoVik.Utilities;
using SolvoVik.Utilities.Extensions;

/// <summary>
/// One shown slot: an index into exos and whether it was drawn as good.
/// </summary>
public class StarScanPlanetInfo {
	public int idx;
	public bool isGood;

	public StarScanPlanetInfo(int setIdx, bool setIsGood) {
		idx = setIdx;
		isGood = setIsGood;
	}
}

public class UIStarScanController : TSBaseBehaviour {

	public Color normalColor = Color.white;
	public Color goodColor = Color.green;

	public Text scanProcessText;
	public List<ExoBase> exos;
	public UIStarScanStatusText textCtrl;
	public Text graphCText;
	private Animator animator;

	/// <summary>
	/// A value of -1 means no scored slot. OnSMEnter uses this to choose between ScanGoodWin and
	/// ScanGoodFail.
	/// </summary>
	private int goodPlanetIdx = -1;
	private List<StarScanPlanetInfo> showPlanets = new List<StarScanPlanetInfo>();
	private Action starScanCallback;

	private bool isBlur;

	private void Awake() {
		animator = GetComponent<Animator>();
	}

	void OnEnable () {
		StandardStateMachine smb = animator.GetBehaviour<StandardStateMachine>();
		smb.onStateEnter = OnSMEnter;
		smb.onStateExit = OnSMExit;
	}

	/// <summary>
	/// Returns false on inconsistent data, which needs total &gt;= good, total &gt; 0 and a
	/// planetNumber within the slots. planetNumber is the 1-based slot of the scored planet, or 0
	/// for none.
	/// </summary>
	private bool EffectInit(StarGoogleData starData) {
		//Init Effect Data
		showPlanets.Clear();
		goodPlanetIdx = -1;
		//Check Data Good
		if (starData.planetTotal < starData.planetGood || 
			starData.planetTotal <= 0 || 
			exos.Count < starData.planetNumber) {
			Debug.LogError(string.Format("StarScan EffectInit Error: Total[{0}] Good[{1}] Num[{2}]",
				starData.planetTotal, starData.planetGood, starData.planetNumber));
			return false;
		}
		int totalCount = starData.planetTotal;
		int goodCount = starData.planetGood;
		//Set Result List
		//---Is Good?(Score=1)
		if (starData.planetNumber > 0) {
			// planetNumber 2 maps to slot index 1. That slot counts as one of the total and one of
			// the good planets.
			goodPlanetIdx = starData.planetNumber - 1;
			showPlanets.Add(new StarScanPlanetInfo(goodPlanetIdx, true));
			totalCount--;
			goodCount--;
		}
		//---Distribution Other
		for (int i=0; totalCount > 0 && i < 1000000; i++) {
			int idx = UnityEngine.Random.Range(0, exos.Count);
			if (!showPlanets.Exists(t => t.idx.Equals(idx))) {
				bool isGood = goodCount > 0;
				showPlanets.Add(new StarScanPlanetInfo(idx, isGood));
				totalCount--;
				goodCount--;
			}
		}

		//Bind Data And Close
		for (int i=0;i<exos.Count;i++) {
			// Every slot is hidden and reset first, and then only the chosen slots are shown. The
			// scored slot gets planetScore, and the others get a random value between the NOGOOD
			// bounds.
			exos[i].gameObject.SetActive(false);
			exos[i].SetColor(normalColor);
			StarScanPlanetInfo shownPlanet = showPlanets.Find(t => t.idx.Equals(i));
			exos[i].percentValue = 0;
			if (shownPlanet != null) {
				if (goodPlanetIdx == i) {
					exos[i].percentValue = starData.planetScore;
				} else {
					exos[i].percentValue = UnityEngine.Random.Range(ConstValue.NOGOOD_PLANET_SCORE_MIN, ConstValue.NOGOOD_PLANET_SCORE_MAX);
				}
				exos[i].gameObject.SetActive(true);
			}
		}

		return true;
	}
	
	public void ShowEffect(StarBase starBase, StarGoogleData starData, Action callback) {
		starScanCallback = callback;
		// Reset so that the exit undoes the blur only if OnCloseCrosshair ran during this scan.
		isBlur = false;
		cacheGameObj.SetActive(true);
		textCtrl.ResetText();
		switch (starData.starType) {
		case EnumStarType.Dead:
			PlayBadEnd();
			break;
		case EnumStarType.Unknown:
			// Unknown stars skip the planet setup and only fill graphCText, and only when mission
			// data exists.
			animator.SetTrigger("ScanOther");
			MissionData md = starData.missionData;
			if (md != null) {
				string[] azLetters = new string[] { "A","B","C","D","E","F","G","H","I","J","K","L","M","N","O","P",
					"Q","R","S","T","U","V","W","X","Y","Z"};
				CoordinateInfo info = TSRootBehaviour<GameController>.Instance.spaceCtrl.GetCoordinateInfoForMissionHint(starBase.starBaseData.worldPos);
				// Shows area X and Y as two digits each, followed by three random letters; a place
				// with no coordinate info leaves the text as it was.
				if (info != null) {
					graphCText.text = string.Format("{0:00}{1:00}{2}{3}{4}", 
						info.areaX, 
						info.areaY,
						azLetters[UnityEngine.Random.Range(0, azLetters.Length)],
						azLetters[UnityEngine.Random.Range(0, azLetters.Length)],
						azLetters[UnityEngine.Random.Range(0, azLetters.Length)]);
				}
			}
			break;
		default:
			// Invalid data or zero good planets both end in ScanBad; otherwise ScanGood plays.
			if (!EffectInit(starData)) {
				PlayBadEnd();
			} else if (starData.planetGood == 0) {
				PlayBadEnd();
			} else {
				animator.SetTrigger("ScanGood");
			}
			break;
		}
	}

	private void PlayBadEnd() {
		animator.SetTrigger("ScanBad");
	}

	void OnCloseCrosshair() {
		isBlur = true;
		TSRootBehaviour<CameraGroupController>.Instance.BlurMainCamera(true);
		TSRootBehaviour<UIRootController>.Instance.spaceHUDCtrl.FadeCrosshair(false);
	}

	void OnSMEnter(AnimatorStateInfo info) {
		if (info.IsName("WaitNumEffect")) {
			// A scored slot leads to ScanGoodWin even when other good planets exist; no scored
			// slot leads to ScanGoodFail.
			if (goodPlanetIdx != -1) {
				StartCoroutine(EffectStarLifePercent(() => {
					animator.SetTrigger("ScanGoodWin");
				}));
			} else {
				StartCoroutine(EffectStarLifePercent(() => {
					animator.SetTrigger("ScanGoodFail");
				}));
			}
		}
	}
	void OnSMExit(AnimatorStateInfo info) {
		// The callback runs last, after the panel is hidden.
		if (info.IsName("StarScanEnd")) {
			if (isBlur) {
				TSRootBehaviour<CameraGroupController>.Instance.BlurMainCamera(false);
			}
			TSRootBehaviour<UIRootController>.Instance.spaceHUDCtrl.FadeCrosshair(true);
			cacheGameObj.SetActive(false);
			if (starScanCallback != null) {
				starScanCallback();
			}
		}
	}

	IEnumerator EffectStarLifePercent(System.Action callback) {
		// All shown slots spin for 0.8 s, then show their real values. The scored slot is tinted
		// goodColor, and an extra 0.8 s pause follows only when that slot was among those shown.
		for (int i=0;i<showPlanets.Count;i++) {
			int idx = showPlanets[i].idx;
			ExoBase exo = exos[idx];
			exo.EnableRandomPercent(true);
		}

		yield return new WaitForSeconds(0.8f);

		bool haveGood = false;
		for (int i=0;i<showPlanets.Count;i++) {
			int idx = showPlanets[i].idx;
			ExoBase exo = exos[idx];
			exo.EnableRandomPercent(false);
			exo.ShowRealPercent();
			if (idx == goodPlanetIdx) {
				haveGood = true;
				exo.SetColor(goodColor);
			}
		}

		if (haveGood) {
			yield return new WaitForSeconds(0.8f);
		}

		if (callback != null) {
			callback();
		}
	}
}
