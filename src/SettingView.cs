/*
 * A settings popup for music on/off, volume and language. InitView reads the stored music flag
 * (default on) and volume (default 1) once, and OnOpen pushes them into the label and slider. The
 * handlers apply changes straight to PlaySoundManager. The music flag is saved on each toggle,
 * while volume is kept in the field for the next open. The language button closes this view and
 * opens LanguageView.
 */
using GameCenter.Video;
using GameCenter.Util;
using UnityEngine;
using UnityEngine.UI;

public class SettingView : ViewBase
{
    private Button btnClose;
    private Button btnMusic;
    private Slider sldVolume;
    private Text lblMusic;
    private float volume;
    private Button btnMask;
    private Button btnLanguage;
    private Text lblLanguage;
    private bool isMusic;

    public SettingView() : base()
    {
    }

    protected override void InitView()
    {
        base.InitView();
        btnClose = GameTools.FindComponent<Button>(transform, "GameObject/btnClose");
        btnMusic = GameTools.FindComponent<Button>(transform, "GameObject/btnMusic");
        sldVolume = GameTools.FindComponent<Slider>(transform, "GameObject/Slider");
        lblMusic = GameTools.FindComponent<Text>(transform, "GameObject/btnMusic/Text");
        btnMask = GameTools.FindComponent<Button>(transform, "picShadow (1)");
        lblLanguage = GameTools.FindComponent<Text>(transform, "GameObject/btnLanguage/Text");
        btnLanguage = GameTools.FindComponent<Button>(transform, "GameObject/btnLanguage");
        // Read once when the view is created; later changes go through the handlers, which keep
        // these fields current.
        isMusic = PlayerPrefsTools.GetBool(GameKeys.Option_Music_, true);
        volume = PlayerPrefsTools.GetFloat(GameKeys.Option_Volume, 1);
    }

    public override void OnRegisterEvent()
    {
        base.OnRegisterEvent();
        btnClose.onClick.AddListener(OnBtnClose);
        btnMask.onClick.AddListener(OnBtnClose);
        btnMusic.onClick.AddListener(OnBtnMusicClick);
        sldVolume.onValueChanged.AddListener(OnSldValueChange);
        btnLanguage.onClick.AddListener(OnBtnLangeuageClick);
    }

    private void OnBtnMusicClick()
    {
        PlaySoundManager.PlayButtonSound();
        isMusic = !isMusic;
        if (isMusic)
        {
            // String 1069 contains an XXX placeholder that is replaced with ON or OFF; OnOpen
            // builds the same text.
            lblMusic.text = LanguageManager.ToString(1069).Replace("XXX","ON");
        }
        else
        {
            lblMusic.text = LanguageManager.ToString(1069).Replace("XXX", "OFF");
        }
        // The flag is stored so the next InitView reads the toggled value.
        PlayerPrefsTools.SetData(GameKeys.Option_Music_, isMusic);
        PlaySoundManager.Instance.SetMusic(isMusic);
    }

    private void OnBtnClose()
    {
        PlaySoundManager.PlayButtonSound();
        OnClose();
    }

    private void OnSldValueChange(float value)
    {
        volume = value;
        PlaySoundManager.Instance.SetVolume(value);
    }

    private void OnBtnLangeuageClick()
    {
        PlaySoundManager.PlayButtonSound();
        OnClose();
        Singletons<ViewManager>.Instance.OpenView<LanguageView>();
    }

    public override void OnCancelEvent()
    {
        base.OnCancelEvent();
        // RemoveAllListeners clears every listener on these events, not only the ones added in
        // OnRegisterEvent.
        btnClose.onClick.RemoveAllListeners();
        btnMask.onClick.RemoveAllListeners();
        btnMusic.onClick.RemoveAllListeners();
        sldVolume.onValueChanged.RemoveAllListeners();
        btnLanguage.onClick.RemoveAllListeners();
    }

    public override void OnOpen(object[] value)
    {
        base.OnOpen(value);
        // Play is called only when a PlayerController instance exists.
        if(PlayerController.Instance != null)
        {
            PlayerController.Instance.Play();
        }
        if (isMusic)
        {
            lblMusic.text = LanguageManager.ToString(1069).Replace("XXX", "ON");
        }
        else
        {
            lblMusic.text = LanguageManager.ToString(1069).Replace("XXX", "OFF");
        }
        // Assigning a different value makes the Slider raise onValueChanged, which runs
        // OnSldValueChange and applies the volume again.
        sldVolume.value = volume;
        // Needs an entry for LanguageManager.NowLanguage in dicLanguageConfig.
        lblLanguage.text = Singletons<DataModuleManger>.Instance.GetDataModule<LanguageDataModule>().dicLanguageConfig[LanguageManager.NowLanguage].Data.Name;
    }

    private void OnLanguageChagne(object value)
    {
        lblLanguage.text = Singletons<DataModuleManger>.Instance.GetDataModule<LanguageDataModule>().dicLanguageConfig[LanguageManager.NowLanguage].Data.Name;
    }

    protected override void OnLanguageChange(object value)
    {
    }
}
