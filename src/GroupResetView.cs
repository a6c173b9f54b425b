/*
 * Reset panel that shows stars, fished experience and earning bonus, plus a reset button whose
 * reward label and enabled state follow PlayerInfo.NowFishExp. OnOpen subscribes to
 * OnNowFishExpChange and shows the panel; OnClose unsubscribes, plays the TweenScale backwards and
 * hides the panel once the tween's duration has passed. Button listeners are added and removed
 * through the ViewBase event hooks.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class GroupResetView : ViewBase
{
	private Button btnClose;				//关闭按钮
	private Button btnReset;				//重置按钮
	private Button btnMask;					//遮罩按钮
	private Text lblStarsNum;
	private Text lblFishExp;
	private Text lblEarningBanus;
	private Text lblFishingExp;
	private Image picBtnBg1;
	private TweenScale twnScale;			//打开时缩放动画展示组件

	protected override void InitView()
	{
		base.InitView();
		btnClose = GameTools.FindComponent<Button>(transform, "btnClose");
		btnReset = GameTools.FindComponent<Button>(transform, "btnReset");
		btnMask = GameTools.FindComponent<Button>(transform, "picMask");
		lblStarsNum = GameTools.FindComponent<Text>(transform, "Formula/lblStarsCount");
		lblFishExp = GameTools.FindComponent<Text>(transform,"Formula/lblFishExp");
		lblEarningBanus = GameTools.FindComponent<Text>(transform, "Formula/lblEarningBanus");
		lblFishingExp = GameTools.FindComponent<Text>(transform, "btnReset/lblExpValue");
		picBtnBg1 = GameTools.FindComponent<Image>(transform, "btnReset/picBg1");
		twnScale = transform.GetComponent<TweenScale>();
	}
	public override void OnRegisterEvent()
	{
		base.OnRegisterEvent();
		btnClose.onClick.AddListener(OnBtnCloseClick);
		btnMask.onClick.AddListener(OnBtnCloseClick);
		btnReset.onClick.AddListener(OnBtnResetClick);
	}
	public override void OnCancelEvent()
	{
		base.OnCancelEvent();
		btnClose.onClick.RemoveAllListeners();
		btnMask.onClick.RemoveAllListeners();
		btnReset.onClick.RemoveAllListeners();
	}
	public void OnOpen()
	{
		EventDispatcher.Instance.AddListenerTrigger("OnNowFishExpChange",OnNowFishExpChange);
		gameObject.SetActive(true);
		RefreshView();
	}
    //刷新界面
	private void RefreshView()
	{
		lblStarsNum.text = FishDataModule.Stars.ToString();
		// FishedExp is truncated to int for display, dropping any fraction.
		int exp = (int)Singletons<PlayerInfo>.Instance.FishedExp;
		lblFishExp.text = exp.ToString();
		lblEarningBanus.text = Singletons<PlayerInfo>.Instance.EarningBonus + "%";
		RefreshNowFishExp();
		SetButtonState();
	}
	//刷新钓鱼重置时获得的钓鱼经验
	private void RefreshNowFishExp()
	{
		int nowExp = (int)Singletons<PlayerInfo>.Instance.NowFishExp;
		lblFishingExp.text = "+" + nowExp;
	}
	//经验满足条件时显示可点击状态
	private void SetButtonState()
	{
		int nowExp = (int)Singletons<PlayerInfo>.Instance.NowFishExp;
		// Uses the truncated value, so a NowFishExp of 0.7 counts as 0 and disables the reset
		// button.
		if (nowExp == 0)
		{
			btnReset.interactable = false;
			picBtnBg1.color = GameTools.HexToColor("CFCFCFFF");
		}
		else
		{
			btnReset.interactable = true;
			picBtnBg1.color = GameTools.HexToColor("E4664AFF");
		}
	}
	public void OnClose()
	{
		// Removing the listener here pairs with the add in OnOpen, so a closed panel no longer
		// refreshes on experience changes.
		EventDispatcher.Instance.RemoveListenerTrigger("OnNowFishExpChange",OnNowFishExpChange);
		twnScale.PlayReverse();
		StartCoroutine(YieldClose());
	}
	private IEnumerator YieldClose()
	{
		// Waits exactly the tween's duration so the panel is hidden only after the reverse scale
		// finishes.
		yield return new WaitForSeconds(twnScale.duration);
		gameObject.SetActive(false);
	}
	//点击关闭按钮 --- 允许声音
	private void OnBtnCloseClick()
	{
		PlaySoundManager.PlayButtonSound();
		OnClose();
	}
	//重置游戏
	private void OnBtnResetClick()
	{
		PlaySoundManager.PlayButtonSound();
		// Only asks PlayerInfo to reset; the panel is not closed here.
		Singletons<PlayerInfo>.Instance.GameReset();
	}
	private void OnNowFishExpChange(object value)
	{
		RefreshView();
		SetButtonState();
	}
	protected override void OnLanguageChange(object value)
	{
		
	}
}
