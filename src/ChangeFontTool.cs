/*
 * Looks up the Text component on this object when it starts and keeps it in a field.
 */
using UnityEngine;
using UnityEngine.UI;

public class ChangeFontTool : MonoBehaviour
{
    Text text;
    public bool isbEestFit = true;

    // Use this for initialization
    private void Start()
    {
        text = transform.GetComponent<Text>();
        if (text != null)
        {
        }
    }
}
