/*
 * Builds a standalone dialog from a Setting. Show activates it, saves the cursor and selection,
 * fills the title, message and button labels, stores the callbacks and then runs ShowCallback. An
 * answer comes from a button click or submit, from submit and back registered with
 * PlatformControllerManager, or from Android back polled in Update. It runs the OK or No callback,
 * and End then restores the cursor and selection, runs EndCallback and destroys the GameObject.
 */
using UnityEngine;
using UnityEngine.UI;
using SolvoVik.Utilities;

public class UINotificationFullController : MonoBehaviour
{
	#region struct Setting

	/// <summary>
	/// The keys default to empty and the callbacks to no-op lambdas, so Show and the handlers can
	/// invoke them without null checks; with EnableLocalKey false each key is shown as literal
	/// text.
	/// </summary>
	public class Setting
	{
		public string TitleLocalKey = string.Empty;
		public string MessageLocalKey = string.Empty;
		public string OkLocalKey = string.Empty;
		public string NoLocalKey = string.Empty;
		
		public bool EnableLocalKey = true;
		
		public System.Action OnOkClick = () => { };
		public System.Action OnNoClick = () => { };
		public System.Action ShowCallback = () => { };
		public System.Action EndCallback = () => { };
	}

	#endregion

	#region Inspector

	public GameObject btnOk;
	public GameObject btnNo;
	public Text titleText;
	public Text messageText;
	public Text okText;
	public Text noText;

	#endregion

	#region Cache

	System.Action okCallback;
	System.Action noCallback;
	System.Action endCallback;


	bool cursorAct;

	#endregion

	#region Unity

	void Awake()
	{
		btnOk.Listener().onClick = OnBtnOkClick;
		btnNo.Listener().onClick = OnBtnNoClick;
		
		btnOk.Listener().onSubmit = OnBtnOkClick;
		btnNo.Listener().onSubmit = OnBtnNoClick;
	}

	void OnEnable()
	{
		// Checked only when enabled: under joystick control submit and back are not registered,
		// and only the buttons and Update answer.
		if(Singleton<PlatformControllerManager>.Instance.nowControl != EnumPlatformControl.JOYSTICK)
		{
			Singleton<PlatformControllerManager>.Instance.RegisterOnSubmit(OnEnterDown);
			Singleton<PlatformControllerManager>.Instance.RegisterOnBackDown(OnBack);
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
			Singleton<PlatformControllerManager>.Instance.DeregisterOnBackDown(OnBack);
		}
	}

	void OnEnterDown(bool isDown)
	{
		OnBtnOkClick(btnOk);
	}

	void OnBack(bool isDown)
	{
		OnBtnNoClick(btnNo);
	}

	void Update()
	{
		// Polled every frame whatever the control type, and answered as No.
		if( Singleton<PlatformControllerManager>.Instance.AndroidBackBtnDown() )
		{
			OnBtnNoClick(btnNo);
		}
	}

	#endregion

	#region Public method

	public void Show(Setting setting)
	{
		gameObject.SetActive(true);
		FixUnityAnimatorBug.SkipAnimatorFirstFrame(gameObject.GetComponent<Animator>());

		JoystickStart();
		Singleton<PlatformControllerManager>.Instance.SetSelectObject(btnOk);

		if(!string.IsNullOrEmpty(setting.TitleLocalKey))
		{
			if(setting.EnableLocalKey)
			{
				titleText.SetLocalText(setting.TitleLocalKey);
			}
			else
			{
				titleText.text = setting.TitleLocalKey;
			}
		}
		else
		{
			// An empty title falls back to ConstValue.DORRARIA, while an empty message leaves
			// messageText unchanged.
			titleText.text = ConstValue.DORRARIA;
		}

		if(!string.IsNullOrEmpty(setting.MessageLocalKey))
		{
			if(setting.EnableLocalKey)
			{
				messageText.SetLocalText(setting.MessageLocalKey);
			}
			else
			{
				messageText.text = setting.MessageLocalKey;
			}
		}

		// Both callbacks are stored even when their button is hidden, since the submit key and back
		// still answer OK and No.
		okCallback = setting.OnOkClick;
		noCallback = setting.OnNoClick;

		if(string.IsNullOrEmpty(setting.OkLocalKey))
		{
			// An empty key hides the label's parent object rather than clearing its text.
			okText.transform.parent.gameObject.SetActive(false);
		}
		else
		{
			okText.transform.parent.gameObject.SetActive(true);

			if(setting.EnableLocalKey)
			{
				okText.SetLocalText(setting.OkLocalKey);
			}
			else
			{
				okText.text = setting.OkLocalKey;
			}
		}

		if(string.IsNullOrEmpty(setting.NoLocalKey))
		{
			noText.transform.parent.gameObject.SetActive(false);
		}
		else
		{
			noText.transform.parent.gameObject.SetActive(true);

			if(setting.EnableLocalKey)
			{
				noText.SetLocalText(setting.NoLocalKey);
			}
			else
			{
				noText.text = setting.NoLocalKey;
			}
		}

		endCallback = setting.EndCallback;
		
		// Runs last, after every field and callback is set.
		setting.ShowCallback();
	}

	#endregion

	#region Private method

	/// <summary>
	/// JoystickEnd restores the cursor and selection before endCallback runs; Unity defers the
	/// Destroy until after the current frame's updates.
	/// </summary>
	void End()
	{
		JoystickEnd();
		endCallback();
		Destroy(gameObject);
	}

	void JoystickStart()
	{
		cursorAct = TSRootBehaviour<MainController>.Instance.cursorCtrl.GetAndDisableCursorActive();
		Singleton<PlatformControllerManager>.Instance.PushSelectObject();
	}

	void JoystickEnd()
	{
		TSRootBehaviour<MainController>.Instance.cursorCtrl.SetCursorActive(cursorAct);
		Singleton<PlatformControllerManager>.Instance.PopSelectObject();
	}

	#endregion

	#region UGui event

	void OnBtnOkClick(GameObject obj)
	{
		TSRootBehaviour<AudioController>.Instance.PlayAudioNotification(AudioNotification.AudioCallType.Confirm_BtnYes);

		// The answer callback always runs before End, so okCallback or noCallback fires before
		// EndCallback.
		okCallback();

		End();
	}

	void OnBtnNoClick(GameObject obj)
	{
		TSRootBehaviour<AudioController>.Instance.PlayAudioNotification(AudioNotification.AudioCallType.Confirm_BtnNo);
		
		noCallback();

		End();
	}

	#endregion
}
