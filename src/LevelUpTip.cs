using System.Collections;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A floating text that rises after a quick skill level-up and then returns itself to the pool.
/// </summary>
public class LevelUpTip : MonoBehaviour
{
    public Text lblText;

    private TweenPosition twnPos;

    void Awake()
    {
        twnPos = transform.GetComponent<TweenPosition>();
    }

    public void ShowTip(string text)
    {
        transform.SetAsLastSibling();
        lblText.text = text;

        Vector2 vec = transform.localPosition;
        twnPos.from = vec;
        twnPos.to = new Vector2(vec.x, vec.y + 140);
        twnPos.ResetToBeginning(false);
        twnPos.PlayForward();

        StartCoroutine(YieldDeSpawn());
    }

    /// <summary>
    /// The spawner sets no auto-despawn time, so the tip goes back to the pool itself once the
    /// rise has finished.
    /// </summary>
    private IEnumerator YieldDeSpawn()
    {
        yield return new WaitForSeconds(twnPos.duration + 0.5f);
        PoolManager.instance.poolPrefab.DoDeSpawn(transform);
    }
}
