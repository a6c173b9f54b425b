/*
 * Copies another RectTransform's sizeDelta onto this one, caching this RectTransform in mRectTran
 * for overriding subclasses.
 */
using UnityEngine;

public class UIAdaptivePoivt : MonoBehaviour
{
    protected RectTransform mRectTran;

    public virtual void AdaptiveToObject(RectTransform obj)
    {
        mRectTran = GetComponent<RectTransform>();
        mRectTran.sizeDelta = obj.sizeDelta;
    }
}
