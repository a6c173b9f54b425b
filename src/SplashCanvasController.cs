/*
 * Overlays the splash as a prefab canvas. Show instantiates the SplashCanvas prefab unless a
 * splash was already shown. OnEnable loads both images through SplashHelper, starts its countdown,
 * which destroys the instance at zero, and records the show with SplashHelper.Show.
 */
using System;
using GameCenter.Splash;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
///     原生开屏跳转落地页，叠加在UI顶层
/// </summary>
public class SplashCanvasController : MonoBehaviour
{
    public RawImage SplashImage;
    public RawImage ButtonImage;
    public Text timer;

    private static GameObject _gameObject;
    /// <summary>
    /// Shared by all instances and set when a canvas is first enabled, after which Show does
    /// nothing for the rest of the run.
    /// </summary>
    private static bool _hasShowed;

    /// <summary>
    ///     叠加原生开屏跳转落地页
    /// </summary>
    public static void Show()
    {
        //已经显示了就返回
        if (_hasShowed)
        {
            return;
        }
        GameObject prefab = Resources.Load<GameObject>("SplashCanvas");
        _gameObject = Instantiate(prefab);
        _gameObject.SetActive(true);
    }

    void OnEnable()
    {
        SetImage();
        StartCoroutine(SplashHelper.C_Countdown(timer , () =>
        {
            Destroy(_gameObject);
        }));
        SplashHelper.Show();
        _hasShowed = true;
    }

    public void SetImage()
    {
        SetImage(SplashImage , SplashHelper.ImageType.Splash , () =>
        {
            // A missing splash file deactivates this canvas.
            gameObject.SetActive(false);
        });
        SplashImage.GetComponent<Button>().onClick.AddListener(() =>
        {
            SplashHelper.OnClick();
            _gameObject.SetActive(false);
        });

        // A missing button file hides only the button, and setNativeSize sizes it to its texture.
        SetImage(ButtonImage , SplashHelper.ImageType.Button , () =>
        {
            ButtonImage.gameObject.SetActive(false);
        } , true);
        var buttonRect = ButtonImage.GetComponent<RectTransform>();
        buttonRect.anchoredPosition = new Vector2(0 , SplashHelper.GetButtonMarginBottom());
    }

    private void SetImage(RawImage image , SplashHelper.ImageType type , Action onLoadFailed , bool setNativeSize = false)
    {
        StartCoroutine(SplashHelper.C_LoadImage(image , type , onLoadFailed , setNativeSize));
    }
}
