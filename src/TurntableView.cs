/// <summary>
/// A spinning reward wheel panel. InitView finds its child objects by path. OnOpen subscribes to
/// the "GameTimer" event and fills the six reward slots. A click picks a reward id and calls
/// StartRotate, which resets the spin state and sets isRotate. From then on, each Update frame
/// moves the wheel through the Start, Normal, Location and End states until the End budget runs
/// out, and OnRotateEnd grants the reward. rewardID is shared by the spin, the close button and
/// OnGameTime, which shows the round effect only while it is 0 and no multiplier is running.
/// </summary>
public class TurntableView : ViewBase {
	
	
	private UnityEngine.GameObject groupRotate;
	[UnityEngine.HideInInspector]
	public UnityEngine.UI.Button btnVideo;
	private TweenAlpha twnSelect;
	[UnityEngine.HideInInspector]
	public UnityEngine.GameObject groupTurntable;
	private UnityEngine.UI.Button btnClose;
	private UnityEngine.UI.Button btnRushTime;
	private UnityEngine.UI.Button btnEpicAction;
	private UnityEngine.GameObject roundEffect;
	private UnityEngine.UI.Text lblFreeSpin;
	private UnityEngine.GameObject objVideoText;
	private UnityEngine.GameObject effectSpin;
	private AddGoldTip addGoldTip;
	private TweenScale picTurntableBg;
	/// <summary>
	/// Six slots. RefreshReward puts entry i of the TurntableModule list into slot i.
	/// </summary>
	private TurntableRewardItem[] turntableRewards = new TurntableRewardItem[6];
	
	protected override void InitView() {
		groupRotate = base.transform.Find("GroupTurntable/GroupRotate").gameObject;
		btnVideo = GameTools.FindComponent<UnityEngine.UI.Button>(base.transform, "GroupButton/btnVideo");
		twnSelect = GameTools.FindComponent<TweenAlpha>(base.transform, "GroupTurntable/picSelectLight");
		groupTurntable = base.transform.Find("GroupTurntable").gameObject;
		btnClose = GameTools.FindComponent<UnityEngine.UI.Button>(base.transform, "picMask");
		btnRushTime = GameTools.FindComponent<UnityEngine.UI.Button>(base.transform, "GroupProp/btnRushTime");
		btnEpicAction = GameTools.FindComponent<UnityEngine.UI.Button>(base.transform, "GroupProp/btnEpicAction");
		addGoldTip = GameTools.FindComponent<AddGoldTip>(base.transform, "AddTurntableDiamod");
		// Slot indices are zero-based and the child names are one-based, so slot 0 is RewardItem1.
		for (int i = 0; i < turntableRewards.Length; i++) {
			turntableRewards[i] = base.transform.Find(string.Format("GroupTurntable/GroupRotate/GroupReward/RewardItem{0}", i + 1)).GetComponent<TurntableRewardItem>();
		}
		roundEffect = base.transform.Find("GroupRoundEffect").gameObject;
		lblFreeSpin = GameTools.FindComponent<UnityEngine.UI.Text>(base.transform, "GroupButton/btnVideo/lblFreeSpin");
		objVideoText = base.transform.Find("GroupButton/btnVideo/GroupVideoText").gameObject;
		effectSpin = base.transform.Find("EffectSpin").gameObject;
		picTurntableBg = GameTools.FindComponent<TweenScale>(base.transform, "GroupTurntable/GroupRotate/picTurntableBg");
		// Starts hidden; OnGameTime decides when it is shown.
		roundEffect.SetActive(false);
		base.InitView();
	}
	
	private void RefreshReward() {
		// Called on open and on every language change, so slot texts follow the current language.
		for (int i = 0; i < Singletons<DataModuleManger>.Instance.GetDataModule<TurntableModule>().listTurntableData.Count; i++) {
			turntableRewards[i].RefreshItem(Singletons<DataModuleManger>.Instance.GetDataModule<TurntableModule>().listTurntableData[i]);
		}
	}
	
	public override void OnRegisterEvent() {
		base.OnRegisterEvent();
		btnVideo.onClick.AddListener(OnBtnVideoClick);
		btnClose.onClick.AddListener(OnBtnCloseClick);
		btnEpicAction.onClick.AddListener(OnBtnEpicAction);
		btnRushTime.onClick.AddListener(OnBtnRushTimeClick);
	}
	
	public override void OnCancelEvent() {
		base.OnCancelEvent();
		btnVideo.onClick.RemoveAllListeners();
	}
	
	/// <summary>
	/// Turns off TouchManager input while the panel is open; OnClose turns it back on. Guide 8
	/// starts only if it has not played yet.
	/// </summary>
	public void OnOpen() {
		EventDispatcher.Instance.AddListenerTrigger("GameTimer", new EventDispatcher.EventHandler(OnGameTime));
		TouchManager.Instance.isTouch = false;
		if (!NewUserGuideView.instance.GetGuideItem(8).IsPlay) {
			NewUserGuideView.instance.StartGuide(8, null, null);
		}
		// The "PlayerInfo_First_Turntable" key marks that the free first spin was used. Without it
		// the free-spin label shows; with it the video text shows.
		objVideoText.SetActive(PlayerPrefsTools.HasKey("PlayerInfo_First_Turntable"));
		lblFreeSpin.gameObject.SetActive(!PlayerPrefsTools.HasKey("PlayerInfo_First_Turntable"));
		RefreshReward();
	}
	
	public void OnClose() {
		// A new delegate for the same instance method compares equal in C#, so this removes the
		// handler OnOpen added.
		EventDispatcher.Instance.RemoveListenerTrigger("GameTimer", new EventDispatcher.EventHandler(OnGameTime));
		TouchManager.Instance.isTouch = true;
		Singletons<ViewManager>.Instance.GetView<MainView>().OnCloseTurntableClick();
	}
	
	private void OnBtnDiamondClick() {
		// Costs 5 diamonds and skips the ad; without enough diamonds only a tip is shown.
		if (Singletons<PlayerInfo>.Instance.Diamond >= 5) {
			Singletons<PlayerInfo>.Instance.Diamond -= 5;
			rewardID = GetRewardID(false);
			UnityEngine.Debug.Log(rewardID);
			StartRotate();
		} else {
			TipsView.ShowTips(GameConfigs.Tip_LackOfDiamonds);
		}
	}
	
	private void OnBtnVideoClick() {
		PlaySoundManager.PlayButtonSound();
		// The first spin ever is free and spins at once. Later presses only request a rewarded ad
		// and do not spin here.
		if (!PlayerPrefsTools.HasKey("PlayerInfo_First_Turntable")) {
			DoReward();
		} else {
			SDKManager.Instance.ShowRewardAd((int)VedioEvent.DailyStageExtra);
		}
	}
	
	public void DoReward() {
		// GetRewardID stores the first-spin key, so the two lines below switch the labels to the
		// video state after the first spin.
		rewardID = GetRewardID(true);
		StartRotate();
		objVideoText.SetActive(PlayerPrefsTools.HasKey("PlayerInfo_First_Turntable"));
		lblFreeSpin.gameObject.SetActive(!PlayerPrefsTools.HasKey("PlayerInfo_First_Turntable"));
	}
	
	private int GetRewardID(bool isVideo) {
		int id = 0;
		// Random.Range with ints excludes the upper bound, so later spins roll 1 to 6, and the
		// roll is saved. The very first spin is always id 3, which OnRotateEnd maps to a 4x
		// multiplier.
		if (PlayerPrefsTools.HasKey("PlayerInfo_First_Turntable")) {
			id = UnityEngine.Random.Range(1, 7);
			PlayerPrefsTools.SetData("Player_Turntable_RewardID", id);
		} else {
			id = 3;
			PlayerPrefsTools.SetData("PlayerInfo_First_Turntable", 1);
		}
		return id;
	}
	
	private void StartRotate() {
		// Copies the configured speeds into working fields and resets angle to 0 and the End
		// budget to 720 degrees. It also locks the spin and close buttons until OnRotateEnd
		// unlocks them.
		roundEffect.SetActive(false);
		btnVideo.interactable = false;
		btnClose.interactable = false;
		twnSelect.ResetToBeginning(false);
		angle = 0f;
		allAngle = 720f;
		roundStartSpeed = roundStartSpeedConfig;
		roundSpeed = roundSpeedConfig;
		roundAddSpeed = roundAddSpeedConfig;
		roundEndSpeed = roundEndSpeedConfig;
		roundMinusSpeed = roundMinusSpeedConfig;
		groupRotate.transform.localRotation = AxialEuler(UnityEngine.Quaternion.Euler(0f, 0f, -angle));
		rotateState = RotateState.Start;
		rotateTime = 0f;
		isRotate = true;
	}
	
	private void Update() {
		if (isRotate) {
			// The wheel accelerates while roundStartSpeed is below roundSpeed, so
			// roundAddSpeedConfig must be positive for this phase to end. After that it runs at
			// full speed in Normal until rotateTime passes 1 second.
			if (roundStartSpeed < roundSpeed) {
				rotateState = RotateState.Start;
			} else if (rotateTime > 1f) {
				// In Location the wheel keeps full speed until its z angle (0 to 360) falls inside
				// the target slot's stop range; then End begins.
				if (rotateState == RotateState.Normal) {
					rotateState = RotateState.Location;
				} else if (rotateState == RotateState.Location) {
					if (groupRotate.transform.localRotation.eulerAngles.z >= GetTurntableRewardItem(rewardID).stopAngleMin) {
						if (groupRotate.transform.localRotation.eulerAngles.z <= GetTurntableRewardItem(rewardID).stopAngleMax) {
							groupRotate.transform.localRotation = AxialEuler(UnityEngine.Quaternion.Euler(0f, 0f, GetTurntableRewardItem(rewardID).stopAngleMin));
							rotateState = RotateState.End;
						}
					}
				}
			} else {
				rotateState = RotateState.Normal;
			}
			switch (rotateState) {
			case RotateState.Start:
				// The speed used is the one before the increment, so each frame turns a little
				// more than the one before.
				angle += roundStartSpeed;
				roundStartSpeed += roundAddSpeed;
				break;
			case RotateState.Normal:
			case RotateState.Location:
				angle += roundSpeed;
				break;
			case RotateState.End:
				// Each End step covers the share of the remaining budget that would finish in 0.5
				// s at the current frame rate, floored at 0.2 degrees. At deltaTime 0.02 there are
				// 25 frames, so 720 gives a step of 28.8 and leaves 691.2, and the next step is
				// 27.65. The steps shrink by about 1/25 per frame and then, at the floor, run
				// linearly.
				float frameCount = 0.5f / UnityEngine.Time.deltaTime;
				float step = allAngle / frameCount;
				step = (float)System.Math.Round(step, 2, System.MidpointRounding.AwayFromZero);
				if (step < 0.2f) {
					step = 0.2f;
				}
				allAngle -= step;
				angle += step;
				break;
			}
			// The wheel turns by the negated angle, plus a fixed 9.6 degree offset, through
			// AxialEuler.
			groupRotate.transform.localRotation = AxialEuler(UnityEngine.Quaternion.Euler(0f, 0f, -angle - 9.6f));
			// Only full-speed Normal time counts toward the 1 second threshold.
			if (rotateState == RotateState.Normal) {
				rotateTime += UnityEngine.Time.deltaTime;
			} else if (rotateState == RotateState.End && allAngle <= 0f) {
				isRotate = false;
				twnSelect.ResetToBeginning(false);
				twnSelect.PlayForward();
				rotateState = RotateState.None;
				OnRotateEnd();
			}
		}
	}
	
	private void OnRotateEnd() {
		// Ids 1 and 5 give a 2x multiplier, 2 and 4 give 3x, and 3 gives 4x, each with
		// EarningsMultipleTime 300. They apply only if the current multiplier is lower, so a spin
		// never lowers or renews an equal or stronger one.
		switch (rewardID) {
		case 1:
			if (Singletons<PlayerInfo>.Instance.EarningsMultiple < 2) {
				Singletons<PlayerInfo>.Instance.EarningsMultiple = 2;
				Singletons<PlayerInfo>.Instance.EarningsMultipleTime = 300;
			}
			break;
		case 2:
			if (Singletons<PlayerInfo>.Instance.EarningsMultiple < 3) {
				Singletons<PlayerInfo>.Instance.EarningsMultiple = 3;
				Singletons<PlayerInfo>.Instance.EarningsMultipleTime = 300;
			}
			break;
		case 3:
			if (Singletons<PlayerInfo>.Instance.EarningsMultiple < 4) {
				Singletons<PlayerInfo>.Instance.EarningsMultiple = 4;
				Singletons<PlayerInfo>.Instance.EarningsMultipleTime = 300;
			}
			break;
		case 4:
			if (Singletons<PlayerInfo>.Instance.EarningsMultiple < 3) {
				Singletons<PlayerInfo>.Instance.EarningsMultiple = 3;
				Singletons<PlayerInfo>.Instance.EarningsMultipleTime = 300;
			}
			break;
		case 5:
			if (Singletons<PlayerInfo>.Instance.EarningsMultiple < 2) {
				Singletons<PlayerInfo>.Instance.EarningsMultiple = 2;
				Singletons<PlayerInfo>.Instance.EarningsMultipleTime = 300;
			}
			break;
		case 6:
			// Id 6 adds GameConfigs.TurntableRewardDiamond diamonds and shows a "+5" tip, which
			// YieldCloseTip hides after 2 seconds.
			Singletons<PlayerInfo>.Instance.Diamond += GameConfigs.TurntableRewardDiamond;
			addGoldTip.gameObject.SetActive(true);
			addGoldTip.transform.localPosition = new UnityEngine.Vector2(57f, 354f);
			addGoldTip.Show("+5", GameTools.GetIconNameByRewardType(RewardType.Diamond, 0), true);
			base.StartCoroutine(YieldCloseTip());
			UnityEngine.Transform moneyAnimation = PoolManager.instance.poolPrefab.DoSpawnItem<UnityEngine.Transform>("MoneyAnimation", base.transform, UnityEngine.Vector3.zero, 1f);
			moneyAnimation.SetAsLastSibling();
			break;
		}
		PlaySoundManager.Instance.PlayAudio("zhuanpaend");
		effectSpin.SetActive(true);
		picTurntableBg.ResetToBeginning(false);
		picTurntableBg.PlayForward();
		base.StartCoroutine(YieldCloseEffectSpin());
		// Spawned at the camera and then unparented, which keeps its world position. Its scale is
		// then reset to one.
		UnityEngine.Transform effect = PoolManager.instance.poolPrefab.DoSpawnEffect("EF_Ship_UP01", CameraShake.instance.camera.transform, UnityEngine.Vector3.zero, 2f);
		effect.parent = null;
		effect.localScale = UnityEngine.Vector3.one;
		// Unlocks the buttons locked in StartRotate and counts one Spin toward task progress.
		btnVideo.interactable = true;
		btnClose.interactable = true;
		GameTools.SetTaskProgress(TaskType.Spin);
	}
	
	private System.Collections.IEnumerator YieldCloseTip() {
		yield return new UnityEngine.WaitForSeconds(2f);
		addGoldTip.gameObject.SetActive(false);
	}
	
	private System.Collections.IEnumerator YieldCloseEffectSpin() {
		yield return new UnityEngine.WaitForSeconds(0.5f);
		effectSpin.SetActive(false);
	}
	
	private UnityEngine.Quaternion AxialEuler(UnityEngine.Quaternion rotation) {
		// Post-multiplies by the fixed Euler rotation in m_axial; with the zero vector this adds
		// nothing.
		return rotation * UnityEngine.Quaternion.Euler(m_axial);
	}
	
	private TurntableRewardItem GetTurntableRewardItem(int id) {
		// Linear search by the slot data's Id; returns null when no slot matches.
		for (int i = 0; i < turntableRewards.Length; i++) {
			if (turntableRewards[i].Data.Data.Id == id) {
				return turntableRewards[i];
			}
		}
		return null;
	}
	
	private void OnBtnCloseClick() {
		// Clearing rewardID lets OnGameTime show the round effect again after a spin.
		rewardID = 0;
		OnClose();
	}
	
	private void OnBtnRushTimeClick() {
		SDKManager.Instance.ShowRewardAd((int)VedioEvent.BossSkip);
	}
	
	private void OnBtnEpicAction() {
		SDKManager.Instance.ShowRewardAd((int)VedioEvent.Boss);
	}
	
	public void DoDoReward(bool isBoss) {
		// True spawns a boss fish. False adds NumericalFormula offline gold for the current map
		// and ship levels, with 900 as the third argument, and shows the amount in a pooled tip.
		if (isBoss) {
			FishPointManager.instance.OnCreateBossFish();
		} else {
			double gold = NumericalFormula.GetOffLineGold(Singletons<PlayerInfo>.Instance.NowMapLevel, Singletons<PlayerInfo>.Instance.NowShipLevel, 900);
			Singletons<PlayerInfo>.Instance.Gold += gold;
			AddGoldTip tip = PoolManager.instance.poolPrefab.DoSpawnItem<AddGoldTip>("AddGoldTipRushTime", base.transform, UnityEngine.Vector3.zero, 1f);
			tip.Show(GameTools.GoldToString(gold, true, true, false), GameTools.GetIconNameByRewardType(RewardType.Gold, 0), true);
		}
	}
	
	private void OnGameTime(object value) {
		// Shows the round effect only when the multiplier is 1, its timer has run out and rewardID
		// is 0. rewardID stays set after a spin until close, so the effect stays off until then.
		// The activeSelf checks avoid calling SetActive on every tick.
		if (Singletons<PlayerInfo>.Instance.EarningsMultiple == 1 && Singletons<PlayerInfo>.Instance.EarningsMultipleTime <= 0 && rewardID == 0) {
			if (!roundEffect.activeSelf) {
				roundEffect.SetActive(true);
			}
		} else if (roundEffect.activeSelf) {
			roundEffect.SetActive(false);
		}
	}
	
	protected override void OnLanguageChange(object value) {
		RefreshReward();
	}
	
	[UnityEngine.Tooltip("初始速度")]
	public float roundStartSpeedConfig;
	[UnityEngine.Tooltip("递增速度")]
	public float roundAddSpeedConfig;
	[UnityEngine.Tooltip("最快速度")]
	public float roundSpeedConfig;
	[UnityEngine.Tooltip("结束速度")]
	public float roundEndSpeedConfig;
	[UnityEngine.Tooltip("递减速度")]
	public float roundMinusSpeedConfig;
	private float roundStartSpeed;
	private float roundAddSpeed;
	private float roundSpeed;
	private float roundEndSpeed;
	private float roundMinusSpeed;
	private float angle;
	/// <summary>
	/// Degrees the End phase still has to turn. StartRotate resets it to 720, two full turns.
	/// </summary>
	private float allAngle = 720f;
	/// <summary>
	/// The reward id of the last spin; 0 means no spin since the panel was last closed.
	/// </summary>
	private int rewardID;
	private float rotateTime;
	private bool isRotate;
	private UnityEngine.Coroutine lightShanCoroutine;
	private UnityEngine.Coroutine yieldCloseTip;
	private RotateState rotateState = RotateState.None;
	private UnityEngine.Vector3 m_axial = new UnityEngine.Vector3(0f, 0f, 0f);
	private enum RotateState {
		Start,
		Normal,
		Location,
		End,
		Stop,
		None
	}
}
