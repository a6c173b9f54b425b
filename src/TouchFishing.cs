/*
 * Trigger collider that turns whatever it touches into one "OnTouchEvent" broadcast. The other
 * collider's tag picks the TouchType and the object passed; any other tag is ignored.
 */
using UnityEngine;

public class TouchFishing : MonoBehaviour, ITriggerEnter2D
{
    public void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.tag == "FishShadow")
        {
            // Fish shadows and boss fish carry their component on the collider's parent, a box on
            // the collider's own object, and a seagull sends just its transform.
            EventDispatcher.Instance.InvokeTrigger("OnTouchEvent", TouchType.Fish, collision.transform.parent.GetComponent<FishShadowBase>());
        }
        else if (collision.tag == "Box")
        {
            EventDispatcher.Instance.InvokeTrigger("OnTouchEvent", TouchType.Box,collision.GetComponent<GameBox>());

        }
        else if (collision.tag == "BossFish")
        {
            EventDispatcher.Instance.InvokeTrigger("OnTouchEvent", TouchType.BossFish, collision.transform.parent.gameObject.GetComponent<BossFish>());
        }
        else if (collision.tag == "Seagull")
        {
            EventDispatcher.Instance.InvokeTrigger("OnTouchEvent", TouchType.Seagull, collision.transform);
        }
    }
     
}
