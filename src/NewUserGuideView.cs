/*
 * Runs the new-player tutorial as an overlay made of a mask button plus, for each step, either a
 * message box or that step's own objects. One static instance holds the step list. StartGuide
 * shows a step only when no step is showing and that step has not been played. CloseGuide hides
 * the step, marks it played and runs the end callback. A click on the mask, accepted only after a
 * one-second delay, closes the current step and may chain into the next; the static nowGuideId is
 * 0 while no step is showing.
 */
using System;
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;


/// <summary>
/// 新人引导
/// </summary>
public class NewUserGuideView : MonoBehaviour
{
    private Transform groupMask;
    //遮罩描述提示框
    private Transform messageBox;
    //滚轮引导
    private Transform sliderGuide;
    //技能引导
    private Transform skillGuide;

    private Transform crewGuide;
    private Transform crewGuide1;

    private Transform boxGuide;

    private Transform bossFishGuide;

    private Button btnMask;
    //标题
    private Text lblTitle;
    //描述
    private Text lblText;

    //UI自动适配
    private UIAdaptivePoivt poivt;
    private RectTransform tran;

    //当前正在显示的引导ID
    public static int nowGuideId = 0;

    public List<GuideItem> listGuide = new List<GuideItem>();

    //当前正在显示的UI 用于遍历关闭
    private List<GameObject> listView = new List<GameObject>();

    private Action guideEndEvent;

    /// <summary>
    /// Set by the first Awake; any later copy destroys itself.
    /// </summary>
    public static NewUserGuideView instance = null;

    #region 初始化
    private void Awake()
    {
        if (instance != null)
        {
            Destroy(gameObject);
        }
        else
        {
            tran = transform.GetComponent<RectTransform>();

            poivt = transform.GetComponent<UIAdaptivePoivt>();

            instance = this;

            InitView();

            OnRegisterEvent();

            // Hides the whole overlay when every step is already played.
            if (IsCompleteAllGuide())
            {
                transform.gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// 是否已经完成所有的引导
    /// </summary>
    /// <returns><c>true</c>, if complete all guide was ised, <c>false</c> otherwise.</returns>
    public bool IsCompleteAllGuide()
    {
        // Returns true for an empty list.
        bool isComplete = true;

        for (int i = 0; i < listGuide.Count; i++)
        {
            if (!listGuide[i].IsPlay)
            {
                isComplete = false;
                break;
            }
        }

        return isComplete;
    }

    protected void InitView()
    {
        btnMask = GameTools.FindComponent<Button>(transform, "btnMask");
        listView.Add(btnMask.gameObject);
        messageBox = transform.Find("MessageBox");
        listView.Add(messageBox.gameObject);
        sliderGuide = transform.Find("SliderGuide");
        listView.Add(sliderGuide.gameObject);
        skillGuide = transform.Find("SkillGuide");
        listView.Add(skillGuide.gameObject);
        crewGuide = transform.Find("CrewGuide");
        listView.Add(crewGuide.gameObject);

        boxGuide = transform.Find("BoxGuide");
        listView.Add(boxGuide.gameObject);

        lblTitle = GameTools.FindComponent<Text>(transform, "MessageBox/picBG/lblTitle");
        lblText = GameTools.FindComponent<Text>(transform, "MessageBox/picBG/lblText");
    }

    #endregion

    #region 注册事件
    public void OnRegisterEvent()
    {
        btnMask.onClick.AddListener(OnBtnMaskClick);
    }

    #endregion

    #region 按钮按下事件
    private void OnBtnMaskClick()
    {
        // Clicks in the first second of a step are ignored; YieldClick sets the flag.
        if (!isClick)
        {
            return;
        }

        PlaySoundManager.PlayButtonSound();

        // Copied before CloseGuide resets nowGuideId to 0.
        int closedGuideId = nowGuideId;

        CloseGuide(closedGuideId);

        if (closedGuideId == 2)
        {
            Singletons<ViewManager>.Instance.GetView<MainView>().OpenGuideMaskObj(true);
        }

        // Steps below 3 chain to the next id, and step 9 chains to 10; other steps end the chain.
        // Closing 1 starts 2, and closing 2 starts 3 and also shows the main view's guide mask.
        if (closedGuideId < 3 || closedGuideId == 9)
        {
            StartGuide(closedGuideId + 1);
        }
    }
    #endregion

    #region 引导
    /// <summary>
    /// 获取引导item
    /// </summary>
    /// <returns>The guide item.</returns>
    /// <param name="id">Identifier.</param>
    public GuideItem GetGuideItem(int id)
    {
        // Linear search by guideID; returns null when no item matches, and StartGuide and
        // CloseGuide then do nothing.
        for (int i = 0; i < listGuide.Count; i++)
        {
            if(listGuide[i].guideID == id)
            {
                return listGuide[i];
            }
        }
        return null;
    }

    /// <summary>
    /// 开始引导
    /// </summary>
    /// <param name="guideID">Guide I.</param>
    public void StartGuide(int guideID, Action guideEndEvent = null, Transform pos = null)
    {
        poivt.AdaptiveToObject(tran);

        GuideItem item = GetGuideItem(guideID);

        if (item != null)
        {
            // Requests made while another step is showing are dropped, not queued.
            if (nowGuideId == 0 && !item.IsPlay)
            {
                if (guideID == 6)
                {
                    Singletons<ViewManager>.Instance.GetView<MainView>().btnProp.gameObject.SetActive(true);
                }

                if (guideID == 7)
                {
                    // Guide 7 halves game speed until CloseGuide restores it to 1.
                    Time.timeScale = 0.5f;
                }

                isClick = false;

                if (yieldClick != null)
                {
                    StopCoroutine(yieldClick);
                }

                // Restarted for each step so the click lock counts from this step.
                yieldClick = StartCoroutine(YieldClick());

                // Moves the overlay above its siblings.
                transform.SetAsLastSibling();

                this.guideEndEvent = guideEndEvent;

                nowGuideId = guideID;

                SetGuideUIActive(true, item);
            }
        }
    }

    private bool isClick = false;
    private Coroutine yieldClick;


    private IEnumerator YieldClick()
    {
        // WaitForSeconds uses scaled time, so under guide 7's 0.5 time scale this lasts two real
        // seconds.
        yield return new WaitForSeconds(1f);
        isClick = true;

    }

    /// <summary>
    /// 关闭引导
    /// </summary>
    /// <param name="guideID">Guide I.</param>
    public void CloseGuide(int guideID)
    {
        GuideItem item = GetGuideItem(guideID);
        if (item != null)
        {
            // Only the step currently showing can be closed; any other id is ignored.
            if (guideID == nowGuideId)
            {

                if (guideID == 7)
                {
                    Time.timeScale = 1f;
                }

                SetGuideUIActive(false, item);
                item.IsPlay = true;
                // Cleared before the callback runs, so the callback can start another step.
                nowGuideId = 0;

                if (guideEndEvent != null)
                {
                    guideEndEvent();
                }
            }
        }
    }

    private void SetGuideUIActive(bool Active, GuideItem guide)
    {
        // The mask is toggled for both guide types.
        btnMask.gameObject.SetActive(Active);

        if (guide.type == GuideType.UI)
        {
            for (int i = 0; i < guide.objUI.Length; i++)
            {
                guide.objUI[i].SetActive(Active);
            }
        }
        else
        {
            messageBox.gameObject.SetActive(Active);
            if (Active)
            {
                // Texts are set only when showing; hiding leaves them unchanged.
                lblText.text = LanguageManager.ToString(guide.textID);
                lblTitle.text = LanguageManager.ToString(guide.titleID);
            }
        }
    }
    #endregion
}

/// <summary>
/// 引导数据
/// </summary>
[Serializable]
public class GuideItem
{
    public int guideID;
    public string name;
    public GuideType type;
    public int titleID;
    public int textID;

    private bool isplay = false;
    //表示当前引导是否已经播放了
    public bool IsPlay
    {
        get
        {
            // The played state is stored through PlayerPrefsTools under a key built from guideID,
            // so it is per id and defaults to false.
            return PlayerPrefsTools.GetBool("GruideItem" + guideID, false);
        }
        set
        {
            PlayerPrefsTools.SetData("GruideItem" + guideID, value);
        }
    }

    public GameObject[] objUI;


}
