/*
 * Turns touch and keyboard input phases into an on-screen direction indicator: a line whose length
 * and animation speed grow with the drag, a compass with a degree readout, and a looping movement
 * sound whose volume follows the input. The public On... methods pass a TouchPhase and position to
 * UserTouchMove or UserKeyboardMove, where Began resets, the first Moved starts the loop, later
 * ones update it, and Ended stops it. The flags isMove and isKeyboardMove are shared, so each path
 * hides the compass root only while the other is idle. Until ResetNavmove runs, movementAudio
 * holds the enum's default value.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using SolvoVik.Utilities;
using SolvoVik.Utilities.Attributes;

public class UINavMoveController : TSBaseBehaviour {

	public float directDisRate = 40f;
	[Range(40f, 400f)]
	public float directDisMax = 400f;
	public float speedRate = 1f;
	public float speedMax = 5f;
	public RectTransform rectTrans;
	public Transform anchorTrans;
	[ReadOnly]
	public float sfxVolumeMax;
	public Text degreeText;
	public LayoutElement lineLayout;
	public Animator lineAnimator1;
	public Animator lineAnimator2;
	public GameObject compassRoot;
	public Transform compass;
	bool isMove;
	bool isKeyboardMove;
	AudioSpaceHUD.AudioCallType movementAudio;

	void Awake () {
		// Half the line maximum, so the Moved volume (height * 0.5) / sfxVolumeMax equals height /
		// directDisMax and reaches 1 at the clamp: with 400, a height of 100 gives 50 / 200 =
		// 0.25. It is set once, so later changes to directDisMax are not picked up.
		sfxVolumeMax = directDisMax / 2f;
	}

	public void ResetNavmove() {
		if(Singleton<SaveInfoManager>.Instance.CheckProgress(EnumGameProgress.ENABLE_BLACKOUT))
		{
			movementAudio = AudioSpaceHUD.AudioCallType.NavMovement_MoveBlockout;
		}
		else
		{
			movementAudio = AudioSpaceHUD.AudioCallType.NavMovement_Move;
		}
	}

	void UserTouchMove (TouchPhase touchPhase, Vector3 now, bool isTutorial = false) {
		switch(touchPhase) {
			case TouchPhase.Began:
				TSRootBehaviour<AudioController>.Instance.PlayAudioSpaceHUD(AudioSpaceHUD.AudioCallType.NavMovement_Click);
				rectTrans.position = new Vector3(now.x, now.y, 0);
				lineLayout.preferredHeight = 0f;
				lineAnimator1.speed = 1f;
				lineAnimator2.speed = 1f;
				// Cleared so the first Moved call re-shows the indicator and starts the loop.
				isMove = false;
				break;
			case TouchPhase.Ended:
				if (isMove) {
					isMove = false;
					TSRootBehaviour<AudioController>.Instance.StopSfxLoopAudio();
				}
				cacheGameObj.SetActive(false);

				// Keyboard movement shares the compass, so it stays visible while that input is
				// active.
				if(!isKeyboardMove)
				{
					compassRoot.SetActive(false);
				}
				break;
			case TouchPhase.Moved:
				Vector3 delta = new Vector3(now.x, now.y, 0) - cacheTrans.position;
				// A squared distance: a drag of (3, 4) gives 25, so with directDisRate 40 the
				// height 1000 clamps to directDisMax, and speed 25 * speedRate 1 clamps to
				// speedMax 5.
				float lineHeight = delta.sqrMagnitude;
				if ( !isMove ) {
					cacheGameObj.SetActive(true);
					if(!isTutorial)
					{
						compassRoot.SetActive(true);
					}
					TSRootBehaviour<AudioController>.Instance.PlayAudioSpaceLoop(movementAudio);
					isMove = true;
				}

				{
					float height = lineHeight * directDisRate;
					if ( height > directDisMax ) {
						height = directDisMax;
					}
					lineLayout.preferredHeight = Mathf.Lerp(lineLayout.preferredHeight, height, 0.2f);
					TSRootBehaviour<AudioController>.Instance.SetSfxLoopAudioVolume((height * 0.5f) / sfxVolumeMax);
				}

				{
					float speed = lineHeight * speedRate;
					if ( speed > speedMax ) {
						speed = speedMax;
					}
					lineAnimator1.speed = speed;
					lineAnimator2.speed = speed;
				}

				anchorTrans.LookAt(now, Vector3.forward);
				// Keeps only LookAt's z rotation, negated, so the anchor turns in the screen
				// plane; the compass copies the resulting angle.
				anchorTrans.eulerAngles = new Vector3(0f, 0f, -anchorTrans.eulerAngles.z);
				compass.eulerAngles = new Vector3(0f, 0f, anchorTrans.eulerAngles.z);
				degreeText.text = string.Format("{0}°", (int)GetVectorAngle(Vector3.up, delta));
				break;
		}
	}

	void UserKeyboardMove (TouchPhase touchPhase, Vector3 now, bool isTutorial = false) {
		switch(touchPhase) {
			case TouchPhase.Began:
				isKeyboardMove = false;
				break;
			case TouchPhase.Ended:
				if (isKeyboardMove)
				{
					isKeyboardMove = false;
					TSRootBehaviour<AudioController>.Instance.StopSfxLoopAudio();
				}

				if(!isMove)
				{
					compassRoot.SetActive(false);
				}
				break;
			case TouchPhase.Moved:
				if(!isKeyboardMove)
				{
					if(!isTutorial)
					{
						compassRoot.SetActive(true);
					}
					
					TSRootBehaviour<AudioController>.Instance.PlayAudioSpaceLoop(movementAudio);
					isKeyboardMove = true;
				}

				// Uses the input's squared length as the volume directly, with no clamp: (0.6,
				// 0.8) gives 1.
				float inputVolume = now.sqrMagnitude;
				TSRootBehaviour<AudioController>.Instance.SetSfxLoopAudioVolume(inputVolume);

				compass.LookAt(now, Vector3.forward);
				degreeText.text = string.Format("{0}°", (int)GetVectorAngle(Vector3.up, now));
				break;
		}
	}

	public void OnTutorialTouchMove(TouchPhase touchPhase, Vector3 now)
	{
		UserTouchMove(touchPhase, now, true);
	}

	public void OnTutorialKeyboardMove(TouchPhase touchPhase, Vector3 now)
	{
		UserKeyboardMove(touchPhase, now, true);
	}

	public void OnUserTouchMove(TouchPhase touchPhase, Vector3 now) {
		UserTouchMove(touchPhase, now, false);
	}

	public void OnUserKeyboardMove(TouchPhase touchPhase, Vector3 now) {
		UserKeyboardMove(touchPhase, now, false);
	}

	/// <summary>
	/// Gives a clockwise angle in [0, 360) in the XY plane: Vector3.Angle only spans 0 to 180, so
	/// when the cross product's z is positive it returns 360 minus that angle. From up, a right
	/// vector gives 90 and a left one 270.
	/// </summary>
	private float GetVectorAngle(Vector3 from, Vector3 to) {
		if (Vector3.Cross(from, to).z > 0) {
			return (360 - Vector3.Angle(from, to));
		}
		return Vector3.Angle(from, to);
	}
}
