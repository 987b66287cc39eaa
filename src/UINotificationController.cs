/*
 * Shows one of four modal panels in one GameObject: a plain notification, a yes/no confirm, a name
 * confirm and a text input. It then routes the player's answer to a stored callback. Each Show
 * method calls ResetDialog to hide every panel and re-arm the input guards, and JoystickStart to
 * save the cursor and push the selection, then fills in the avatar and texts. Answers come from
 * button clicks or submits, from submit and back registered with PlatformControllerManager, from
 * Android back in FixedUpdate, or from the confirm countdown. Every one ends in OnCloseClick,
 * OnBtnNoClick or OnBtnYesClick, which restore selection and, at end of frame, hide the object and
 * fire the callback.
 */
using UnityEngine;
using UnityEngine.UI;
using SolvoVik.Utilities;

public class UINotificationController : TSBaseBehaviour {

	public GameObject closeBtn;

	[Header("Notification")]
	public GameObject notificationObj;
	public Image notificationAvatarImg;
	public Text notificationAvatarName;
	public Text notificationMsgText;

	[Header("Confirm")]
	public GameObject confirmObj;
	public Image confirmAvatarImg;
	public Text confirmAvatarName;
	public Text confirmMsgText;
	public GameObject confirmBtnNo;
	public GameObject confirmBtnYes;
	public GameObject confirmTutorial;

	[Header("ConfirmName")]
	public GameObject confirmNameObj;
	public Image confirmNameAvatarImg;
	public Text confirmNameAvatarName;
	public Text confirmNameMsgText;
	public Text confirmName;
	public GameObject confirmNameBtnNo;
	public GameObject confirmNameBtnYes;

	[Header("ConfirmInput")]
	public GameObject confirmInputObj;
	public Image confirmInputAvatarImg;
	public Text confirmInputAvatarName;
	public GameObject confirmInputBtnNo;
	public GameObject confirmInputBtnYes;
	public Text confirmInputText;
	public InputField confirmInputValue;

	/// <summary>
	/// closeCallback serves the notification, confirmCallback both confirm panels and inputCallback
	/// the input panel; each is cleared only after it is invoked, not by ResetDialog.
	/// </summary>
	System.Action closeCallback;
	System.Action<bool, string> inputCallback;
	System.Action<bool> confirmCallback;

	bool isTutorial;

	/// <summary>
	/// Held false for 0.1 s after each ResetDialog, so FixedUpdate ignores the Android back button
	/// during that window.
	/// </summary>
	bool enableAndroidBackBtn;
	bool cursorAct;
	/// <summary>
	/// Set true one end-of-frame after ResetDialog and false once an answer is taken, so a shown
	/// dialog accepts no answer in its opening frame and at most one afterwards.
	/// </summary>
	bool enablePlayCtrl;

	bool checkTimer;
	float checkTime;
	System.Action<float> onFixedUpdateCheckTime;

	void Awake()
	{
		// The three yes/no pairs share one handler each; those handlers pick the callback from the
		// stored fields, not from the button passed in.
		closeBtn.Listener().onClick = this.OnCloseClick;
		confirmBtnNo.Listener().onClick = this.OnBtnNoClick;
		confirmBtnYes.Listener().onClick = this.OnBtnYesClick;

		confirmNameBtnNo.Listener().onClick = this.OnBtnNoClick;
		confirmNameBtnYes.Listener().onClick = this.OnBtnYesClick;

		confirmInputBtnNo.Listener().onClick = this.OnBtnNoClick;
		confirmInputBtnYes.Listener().onClick = this.OnBtnYesClick;

		closeBtn.Listener().onSubmit = this.OnCloseClick;
		confirmBtnNo.Listener().onSubmit = this.OnBtnNoClick;
		confirmBtnYes.Listener().onSubmit = this.OnBtnYesClick;

		confirmNameBtnNo.Listener().onSubmit = this.OnBtnNoClick;
		confirmNameBtnYes.Listener().onSubmit = this.OnBtnYesClick;

		confirmInputBtnNo.Listener().onSubmit = this.OnBtnNoClick;
		confirmInputBtnYes.Listener().onSubmit = this.OnBtnYesClick;

		confirmInputValue.onEndEdit.AddListener(OnInputFieldEndEditor);
	}

	void OnEnable()
	{
		// Checked only when enabled: under joystick control submit and back are not registered,
		// leaving the button listeners and FixedUpdate's Android back check to answer.
		if(Singleton<PlatformControllerManager>.Instance.nowControl != EnumPlatformControl.JOYSTICK)
		{
			Singleton<PlatformControllerManager>.Instance.RegisterOnSubmit(OnEnterDown);
			Singleton<PlatformControllerManager>.Instance.RegisterOnBackDown(OnBackDown);
		}
	}

	void OnDisable()
	{
		if(Singleton<PlatformControllerManager>.applicationIsInstance)
		{
			Singleton<PlatformControllerManager>.Instance.DeregisterOnSubmit(OnEnterDown);
		}
		
		if(Singleton<PlatformControllerManager>.applicationIsInstance)
		{
			Singleton<PlatformControllerManager>.Instance.DeregisterOnBackDown(OnBackDown);
		}
	}

	void OnEnterDown(bool isDown)
	{
		// Panels are tested in a fixed order and only the first active one is answered; submit
		// closes a notification or answers Yes.
		if(notificationObj.activeInHierarchy)
		{
			OnCloseClick(closeBtn);
		}
		else if(confirmObj.activeInHierarchy)
		{
			OnBtnYesClick(confirmBtnYes);
		}
		else if(confirmNameObj.activeInHierarchy)
		{
			OnBtnYesClick(confirmNameBtnYes);
		}
		else if(confirmInputObj.activeInHierarchy)
		{
			OnBtnYesClick(confirmInputBtnYes);
		}
	}

	void OnBackDown(bool isDown)
	{
		if(notificationObj.activeInHierarchy)
		{
			OnCloseClick(closeBtn);
		}
		else if(confirmObj.activeInHierarchy)
		{
			OnBtnNoClick(confirmBtnNo);
		}
		else if(confirmNameObj.activeInHierarchy)
		{
			OnBtnNoClick(confirmNameBtnNo);
		}
		else if(confirmInputObj.activeInHierarchy)
		{
			OnBtnNoClick(confirmInputBtnNo);
		}
	}

	private void OnInputFieldEndEditor(string str)
	{
		StartCoroutine(TSUtil.WaitForSeconds(0.2f, () => {
			Singleton<PlatformControllerManager>.Instance.SetSelectObject(confirmInputBtnYes);
		}));
	}

	void FixedUpdate()
	{
		// With the close button hidden, back goes to the No handler, which ignores its argument,
		// hides the dialog and fires whichever of confirmCallback or inputCallback is set.
		if( enableAndroidBackBtn && Singleton<PlatformControllerManager>.Instance.AndroidBackBtnDown() )
		{
			if( closeBtn.activeInHierarchy )
			{
				OnCloseClick( closeBtn );
			}
			else
			{
				OnBtnNoClick( gameObject );
			}
		}

		if(checkTimer)
		{
			// Counts down in fixed steps and redraws the truncated seconds: starting at 10, the
			// first step leaves 9.98 and shows [9]. At zero or below the timer stops and answers
			// No; in a tutorial confirm that No is blocked, so the panel stays open with the timer
			// stopped.
			checkTime -= Time.fixedDeltaTime;
			if(onFixedUpdateCheckTime != null)
			{
				onFixedUpdateCheckTime(checkTime);
			}

			if(checkTime <= 0.0f)
			{
				checkTimer = false;
				OnBtnNoClick(confirmBtnNo);
			}
		}
	}

	void ResetDialog()
	{
		enablePlayCtrl = false;
		isTutorial = false;
		// Re-activates the root, since each answer handler deactivates it before its callback
		// runs.
		cacheGameObj.SetActive(true);
		notificationObj.SetActive(false);
		closeBtn.SetActive(false);
		confirmObj.SetActive(false);
		confirmNameObj.SetActive(false);
		confirmInputObj.SetActive(false);

		checkTimer = false;

		confirmInputValue.text = string.Empty;

		enableAndroidBackBtn = false;
		StartCoroutine(TSUtil.WaitForSeconds(0.1f, () => {
			enableAndroidBackBtn = true;
		}));

		StartCoroutine(TSUtil.WaitForEndOfFrame(() => {
			enablePlayCtrl = true;
		}));
	}

	void JoystickStart()
	{
		// Paired with JoystickEnd in each answer handler: the cursor state saved here is restored
		// there, and the selection pushed here is popped.
		cursorAct = TSRootBehaviour<MainController>.Instance.cursorCtrl.GetAndDisableCursorActive();
		Singleton<PlatformControllerManager>.Instance.PushSelectObject();
	}

	void JoystickEnd()
	{
		TSRootBehaviour<MainController>.Instance.cursorCtrl.SetCursorActive(cursorAct);
		Singleton<PlatformControllerManager>.Instance.PopSelectObject();
	}

	public void ShowNotification(string avatarStr, string avatarNameLockey, string showText, System.Action callback)
	{
		ResetDialog();
		JoystickStart();

		Singleton<PlatformControllerManager>.Instance.SetSelectObject(closeBtn);

		notificationObj.SetActive(true);
		FixUnityAnimatorBug.SkipAnimatorFirstFrame(notificationObj.GetComponent<Animator>());

		closeBtn.SetActive(false);
		// Without a callback the close button stays hidden, but submit and back still call
		// OnCloseClick directly.
		if (callback != null)
		{
			closeBtn.SetActive(true);
			this.closeCallback = callback;
		}

		Image avatarImg = notificationAvatarImg;
		Text avatarName = notificationAvatarName;
		Text msgText = notificationMsgText;

		Sprite sp = Singleton<ResourceManager>.Instance.GetAvatarImg(avatarStr);
		if (null != sp)
		{
			avatarImg.sprite = sp;
			avatarImg.SetNativeSize();
		}
		avatarName.text = string.Format("{0}", TSSingleton<LocalizationManager>.Instance.GetLocalizationString(avatarNameLockey));
		msgText.text = string.Format("{0}", showText);
	}

	public void ShowConfirm(string textLocKey, string avatarStr, string avatarNameLockey, System.Action<bool> callback, bool setTutorial = false, bool selectYes = true, int setCheckTime = 0)
	{
		ResetDialog();
		JoystickStart();

		if(selectYes)
		{
			Singleton<PlatformControllerManager>.Instance.SetSelectObject(confirmBtnYes);
		}
		else
		{
			Singleton<PlatformControllerManager>.Instance.SetSelectObject(confirmBtnNo);
		}

		isTutorial = setTutorial;

		confirmMsgText.text = TSSingleton<LocalizationManager>.Instance.GetLocalizationString(textLocKey);
		confirmObj.SetActive(true);
		FixUnityAnimatorBug.SkipAnimatorFirstFrame(confirmObj.GetComponent<Animator>());
		confirmCallback = callback;

		Image avatarImg = confirmAvatarImg;
		Text avatarName = confirmAvatarName;

		Sprite sp = Singleton<ResourceManager>.Instance.GetAvatarImg(avatarStr);
		if (null != sp)
		{
			avatarImg.sprite = sp;
			avatarImg.SetNativeSize();
		}
		avatarName.text = string.Format("{0}", TSSingleton<LocalizationManager>.Instance.GetLocalizationString(avatarNameLockey));

		if(isTutorial)
		{
			confirmTutorial.SetActive(true);
		}
		else
		{
			confirmTutorial.SetActive(false);
		}

		checkTimer = false;
		// Zero means no countdown; any other value starts one, and a negative value answers No on
		// the first fixed step.
		if(setCheckTime != 0)
		{
			checkTime = setCheckTime;
			checkTimer = true;

			confirmMsgText.text = string.Format("{0}  [{1}]", TSSingleton<LocalizationManager>.Instance.GetLocalizationString(textLocKey), (int)checkTime);
			onFixedUpdateCheckTime = (float showTime) =>
			{
				confirmMsgText.text = string.Format("{0}  [{1}]", TSSingleton<LocalizationManager>.Instance.GetLocalizationString(textLocKey), (int)showTime);
			};
		}
	}

	public void ShowConfirmName(string avatarStr, string avatarNameLockey, string confirmNameStr, System.Action<bool> callback)
	{
		ResetDialog();
		JoystickStart();

		Singleton<PlatformControllerManager>.Instance.SetSelectObject(confirmNameBtnYes);

		confirmNameObj.SetActive(true);
		FixUnityAnimatorBug.SkipAnimatorFirstFrame(confirmNameObj.GetComponent<Animator>());
		confirmCallback = callback;

		Image avatarImg = confirmNameAvatarImg;
		Text avatarName = confirmNameAvatarName;

		Sprite sp = Singleton<ResourceManager>.Instance.GetAvatarImg(avatarStr);
		if (null != sp)
		{
			avatarImg.sprite = sp;
			avatarImg.SetNativeSize();
		}
		avatarName.text = string.Format("{0}", TSSingleton<LocalizationManager>.Instance.GetLocalizationString(avatarNameLockey));

		confirmName.text = string.Format("{0}", confirmNameStr);
	}

	public void ShowConfirmInput(string avatarStr, string avatarNameLockey, string confirmTextLockey, System.Action<bool, string> callback)
	{
		ResetDialog();
		JoystickStart();

		// No selection is set here; OnInputFieldEndEditor selects the Yes button 0.2 s after
		// editing ends.
		confirmInputObj.SetActive(true);
		FixUnityAnimatorBug.SkipAnimatorFirstFrame(confirmInputObj.GetComponent<Animator>());
		inputCallback = callback;

		Image avatarImg = confirmInputAvatarImg;
		Text avatarName = confirmInputAvatarName;

		Sprite sp = Singleton<ResourceManager>.Instance.GetAvatarImg(avatarStr);
		if (null != sp)
		{
			avatarImg.sprite = sp;
			avatarImg.SetNativeSize();
		}
		avatarName.text = string.Format("{0}", TSSingleton<LocalizationManager>.Instance.GetLocalizationString(avatarNameLockey));

		confirmInputText.text = string.Format("{0}", TSSingleton<LocalizationManager>.Instance.GetLocalizationString(confirmTextLockey));
	}
	
	void OnCloseClick(GameObject obj)
	{
		if(!enablePlayCtrl)
			return;

		TSRootBehaviour<AudioController>.Instance.PlayAudioNotification(AudioNotification.AudioCallType.BtnClose);
		JoystickEnd();
		enablePlayCtrl = false;

		// The hide and the callback wait for end of frame; because the callback runs after the
		// hide, it can open another dialog, whose ResetDialog re-activates the root.
		TSRootBehaviour<MainController>.Instance.StartWaitForEndOfFrame(()=>{
			cacheGameObj.SetActive(false);

			if(closeCallback != null)
			{
				closeCallback();
				closeCallback = null;
			}	
		});
	}

	void OnBtnNoClick(GameObject obj)
	{
		if(!enablePlayCtrl)
			return;

		TSRootBehaviour<AudioController>.Instance.PlayAudioNotification(AudioNotification.AudioCallType.Confirm_BtnNo);
		// Tutorial questions cannot be declined: the sound plays, but the dialog stays open with
		// its selection, and no answer is sent.
		if(isTutorial)
			return;

		JoystickEnd();
		enablePlayCtrl = false;

		TSRootBehaviour<MainController>.Instance.StartWaitForEndOfFrame(()=>{
			cacheGameObj.SetActive(false);

			// confirmCallback is checked before inputCallback, so only one of them fires per
			// answer.
			if(confirmCallback != null)
			{
				confirmCallback(false);
				confirmCallback = null;
			}
			else if(inputCallback != null)
			{
				inputCallback(false, string.Empty);
				inputCallback = null;
			}
		});
	}

	void OnBtnYesClick(GameObject obj)
	{
		if(!enablePlayCtrl)
			return;

		TSRootBehaviour<AudioController>.Instance.PlayAudioNotification(AudioNotification.AudioCallType.Confirm_BtnYes);
		JoystickEnd();
		enablePlayCtrl = false;

		TSRootBehaviour<MainController>.Instance.StartWaitForEndOfFrame(()=>{
			cacheGameObj.SetActive(false);

			if(confirmCallback != null)
			{
				confirmCallback(true);
				confirmCallback = null;
			}
			else if(inputCallback != null)
			{
				// Reads the input field's text when the deferred action runs, not when the button
				// was pressed.
				inputCallback(true, confirmInputValue.text);
				inputCallback = null;
			}
		});
	}
}
