/*
 * Wraps one prop row with a stack count saved in PlayerPrefs under a key built from the prop's Id.
 * Using a prop consumes one, closes the prop view and plays a sound. Then, by prop type, it logs
 * analytics events and turns on a game-wide flag for crazy fishing, an enlarged touch area or the
 * golden sea.
 */
using UnityEngine;
using System;

using LocalModels.Bean;

public class PropDataItem : DataItemBase
{
    private PropList_Item data;
    private int num;
    private PropItemType type;

    private string PropDataNumKey = string.Empty;

    public PropDataItem(PropList_Item data)
    {
        this.data = data;
        PropDataNumKey = "PropDataItem_Num_"+data.Id;
        // A prop never saved before starts with 1.
        num = PlayerPrefsTools.GetInt(PropDataNumKey,1);
        type = (PropItemType)data.Type;
    }
    public PropList_Item Data
    {
        get { return data; }
    }
    public int Num
    {
        get { return num; }
        set 
        { 
            // Every assignment is saved and raises PropNumChange, so listeners can refresh the
            // count.
            num = value;
            PlayerPrefsTools.SetData(PropDataNumKey, num);
            EventDispatcher.Instance.InvokeTrigger("PropNumChange", null);
        }
    }
    public PropItemType Type
    {
        get { return type; }
    }

    public void OnUseProp()
    {
        // A prop with none left does nothing, not even closing the view.
        if (num<=0)
        {
            return;
        }
        Singletons<ViewManager>.Instance.CloseView<PropView>();

        // Going through the property saves the lowered count and raises the change event.
        Num--;

        PlaySoundManager.Instance.PlayAudio("skill");

        // A type outside these three is consumed without an effect.
        switch (Type)
        {
            case PropItemType.CrazyFishing:
                OnCrazyFishing();
                break;
            case PropItemType.EnlargeTouchRound:
                OnEnlargeTouchRound();
                break;
            case PropItemType.GoldenSea:
                OnGoldenSea();
                break;
        }
    }

    private void OnCrazyFishing()
    {
        SDKManager.LogByBranch("itemskill3");
        SDKManager.LogByFlurry("itemskill3");
        SDKManager.LogClickZALBEDOR("itemskill3");

        Singletons<PlayerInfo>.Instance.IsCrazyFishing = true;
    }

    private void OnEnlargeTouchRound()
    {
        SDKManager.LogByBranch("itemskill1");
        SDKManager.LogByFlurry("itemskill1");
        SDKManager.LogClickZALBEDOR("itemskill1");

        TouchManager.Instance.IsEnlargeTouchRound = true;
    }

    private void OnGoldenSea()
    {
        SDKManager.LogByBranch("itemskill2");
        SDKManager.LogByFlurry("itemskill2");
        SDKManager.LogClickZALBEDOR("itemskill2");

        Singletons<PlayerInfo>.Instance.IsGoldenSea = true;
    }
}
