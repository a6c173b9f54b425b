using UnityEngine;

/// <summary>
/// Base of the full-screen views. Same pattern as MessageBoxBase: Awake runs InitView then
/// OnRegisterEvent, OnDestroy runs OnCancelEvent.
/// </summary>
public abstract class ViewBase : MonoBehaviour
{
    /// <summary>
    /// Opening a mutex view closes every other mutex view (ViewManager).
    /// </summary>
    public bool IsMutex;
    /// <summary>
    /// The view's own Canvas, whose sortingOrder ViewManager sets; looked up in Awake when unset.
    /// </summary>
    public Canvas canvas;

    private void Awake()
    {
        if (canvas == null)
        {
            canvas = GetComponent<Canvas>();
        }
        InitView();
        OnRegisterEvent();
        EventDispatcher.Instance.AddListenerTrigger(EventNameList.OnLanguageChagne, OnLanguageChagne);
    }

    private void OnDestroy()
    {
        OnCancelEvent();
        EventDispatcher.Instance.RemoveListenerTrigger(EventNameList.OnLanguageChagne, OnLanguageChagne);
    }

    protected virtual void InitView()
    {

    }

    public virtual void OnRegisterEvent()
    {

    }

    public virtual void OnCancelEvent()
    {

    }

    public virtual void OnOpen(params object[] value)
    {
        gameObject.SetActive(true);
        transform.SetAsLastSibling();
    }

    /// <summary>
    /// "OnViewClose" is raised after the view is hidden, so ViewManager sees it inactive when it
    /// decides whether touch comes back.
    /// </summary>
    public virtual void OnClose()
    {
        gameObject.SetActive(false);
        EventDispatcher.Instance.InvokeTrigger(EventNameList.OnViewClose);
    }

    /// <summary>
    /// Only open views follow a language change (LanguageItem reloads the game right after).
    /// </summary>
    private void OnLanguageChagne(object value)
    {
        if (gameObject.activeSelf)
        {
            OnLanguageChange(value);
        }
    }

    protected abstract void OnLanguageChange(object value);
}
