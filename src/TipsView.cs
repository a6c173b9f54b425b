/*
 * A single shared toast shown through the static ShowTips. The first call instantiates the prefab
 * under the UI root with sorting order 500. Each call puts the text on top and hides it after two
 * seconds.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class TipsView : MonoBehaviour
{
    public Text lblText;
    private static TipsView instance;

    public TipsView() : base()
    {
    }

    public static void ShowTips(string text)
    {
        if (instance == null)
        {
            // Created on first use and reused afterwards.
            instance = Instantiate(ResourceManager.Load<TipsView>("Prefab/Game/UI/View/TipsView"));
            instance.transform.parent = Singletons<ViewManager>.Instance.UIRoot;
            instance.transform.localPosition = Vector3.zero;
            instance.transform.localScale = Vector3.one;
            instance.GetComponent<Canvas>().sortingOrder = 500;
        }
        // The object is activated before Show because Unity cannot start a coroutine on an
        // inactive GameObject.
        instance.gameObject.SetActive(true);
        instance.Show(text);
    }

    private void Show(string text)
    {
        // Moving to the last sibling draws it above the other children of the UI root.
        transform.SetAsLastSibling();
        lblText.text = text;
        // A new message gets its own full two seconds.
        StopAllCoroutines();
        StartCoroutine(YieldClose());
    }
    
    private IEnumerator YieldClose()
    {
        yield return new WaitForSeconds(2);
        gameObject.SetActive(false);
    }
}
