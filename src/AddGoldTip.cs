/*
 * Shows a floating tip with a text and an optional icon, then raises it 140 units from wherever it
 * currently sits. It does this with the TweenPosition on the same object, which Awake caches
 * before any Show call.
 */
using UnityEngine;
using UnityEngine.UI;

public class AddGoldTip : MonoBehaviour
{
    public Text lblText;
    public Image picIcon;

    private TweenPosition twnPos;
    Vector2 startPos;

    void Awake()
    {
        twnPos = transform.GetComponent<TweenPosition>();
    }

    public void Show(string text, string iconName = "", bool isAsLast = false)
    {
        if (iconName == string.Empty)
        {
            picIcon.gameObject.SetActive(false);
        }
        else
        {
            picIcon.gameObject.SetActive(true);
        }

        picIcon.sprite = ResourceManager.Load<Sprite>("Texture/" + iconName);

        // Moving it to the first sibling makes it draw under its siblings; when isAsLast is set,
        // the end of Show moves it to the top instead.
        transform.SetAsFirstSibling();
        // 数据
        lblText.text = text;

        startPos = transform.localPosition;
        twnPos.from = startPos;
        twnPos.to = new Vector2(startPos.x, startPos.y + 140);
        twnPos.ResetToBeginning(false);
        twnPos.PlayForward();

        if (isAsLast)
        {
            transform.SetAsLastSibling();
        }
    }



}
