using UnityEngine;

/// <summary>
/// Base of the list cells. Awake runs Init then OnRegisterEvent, so a cell can be filled right
/// after it is instantiated; OnDestroy runs OnCancelEvent.
/// </summary>
public abstract class ItemBase : MonoBehaviour
{
    private void Awake()
    {
        Init();
        OnRegisterEvent();
    }

    private void OnDestroy()
    {
        OnCancelEvent();
    }

    protected virtual void Init()
    {

    }

    protected virtual void OnRegisterEvent()
    {

    }

    protected virtual void OnCancelEvent()
    {

    }

    protected virtual void OnEnable()
    {

    }

    protected virtual void OnDisable()
    {

    }
}
