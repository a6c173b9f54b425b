/*
 * Fills the Text component on this object with the translation for languageId, both on enable and
 * again at start.
 */
using UnityEngine;
using UnityEngine.UI;

public class LanguageText : MonoBehaviour
{
    Text text;
    public int languageId;

    // Use this for initialization
    private void Start()
    {
       text = transform.GetComponent<Text>();
        if (text != null)
        {
            text.text = LanguageManager.ToString(languageId);
        }

    }
    private void OnEnable()
    {
        Refresh();

    }
    /// <summary>
    /// Fetches the Text component on first use because OnEnable runs before Start; later calls
    /// reuse the cached one.
    /// </summary>
    void Refresh()
    {
        if (text==null)
        {
           text=transform.GetComponent<Text>();
            text.text = LanguageManager.ToString(languageId);
        }
        else
        {
            text.text = LanguageManager.ToString(languageId);
        }
    }

    protected void OnLanguageChange(object value)
    {
        Refresh();   
    }
    private void OnDestroy()
    {
       
    }
}
