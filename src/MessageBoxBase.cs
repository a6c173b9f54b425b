/*
 * Base class for the pop-up boxes inside MessageBoxView. Awake runs InitView and then
 * RegisterEvent, OnOpen activates the box and moves it last among its siblings, OnClose
 * deactivates it, and MessageType tags the box's kind.
 */
using UnityEngine;

public abstract class MessageBoxBase : MonoBehaviour
{
    [HideInInspector]
    public MessageBoxViewType MessageType;

    private void Awake()
    {
        InitView();
        RegisterEvent();
    }

    protected virtual void InitView()
    {

    }

    protected virtual void RegisterEvent()
    {

    }

    protected virtual void CancelEvent()
    {

    }

    public virtual void OnOpen(params object[] value)
    {
        gameObject.SetActive(true);
        transform.SetAsLastSibling();
    }

    public virtual void OnClose()
    {
        gameObject.SetActive(false);
    }

    protected abstract void OnLanguageChagne(object value);
}
