/*
 * Holds public references to one map entry's button, images, name label and root object. Start
 * caches the attached UITweener into tween, replacing any value already set.
 */
using UnityEngine;
using UnityEngine.UI;
public class MapIcon : MonoBehaviour
{
    public int index;
    public GameObject objRoot;
    public Button btnIcon;
    public Image picIcon;
    public Image picIconBg;
    public Image picUnLockTitle;
    public Image picLockTitle;
    public Text lblMapName;
    public Image picLockIcon;
    public Image picBg;
    public Image picBg2;
    public UITweener tween;

    private void Start()
    {
        tween = transform.GetComponent<UITweener>();
    }
}
