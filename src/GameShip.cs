/*
 * Holds references to one ship's animators, fishing rods, line animators and effects, and exposes
 * methods that play named animator states, restart tweens or toggle effect objects. Assigning
 * ShipData also zooms the camera through CameraShake.instance to the ship data's CameraDistance
 * and plays a character state, so CameraShake must already have run Awake. The trail effect hides
 * itself through a coroutine four seconds after each show.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
public class GameShip : MonoBehaviour
{
    public Transform bucketPoint; //水桶出船位置
    private ShipDataItem shipData;//船数据
    public ShipDataItem ShipData
    {
        set
        {
            shipData = value;
            // The data is stored before the zoom starts, so the getter already returns the new
            // ship while the camera is still easing.
            CameraShake.instance.SetSize(shipData.Data.CameraDistance);//设置摄像机最小距离
            chAni.Play("Chara_02");
        }
        get
        {
            return shipData;
        }

    }
    public Animator shipAni;//船动画
    public Animator chAni;//角色动画
    public Animator bucketAni;//水桶动画
    public List<Transform> listRod = new List<Transform>();//所有鱼竿
    public List<Animator> lineAni = new List<Animator>();//所有红线
    public SpriteRenderer levelUp;//升级特效
    public TweenScale twnScale;//整个船的弹性

    public GameObject trailingEffect;//拖影特效
    public GameObject CrazyFishingEffect;

    //CH动画
    public void PlayCHAnimation()
    {
        chAni.Play("Chara_01");
    }
    //水桶出现动画
    public void PlayBucketAni()
    {
        bucketAni.Play("Ferry_Box_An02");
        bucketAni.Play("Ferry_Box_An03");
    }
    //船获得boss鱼动画
    public void PlayShipBossAni()
    {
        shipAni.Play("Ship_Get_BossFish");

    }
    //CH左看动画
    public void PlayCHLeftAni()
    {
        chAni.Play("Chara_03");
    }

    //CH右看动画
    public void PlayCHRightAni()
    {
        chAni.Play("Chara_06");
    }
    /// <summary>
    /// 播放升级特效
    /// </summary>
    public void PlayLevelUpEffect()
    {
        PlayTwnScale();
        PoolManager.instance.poolPrefab.DoSpawnEffect("EF_Ship_UP01", transform, transform.localPosition, 1f);
    }
    /// <summary>
    /// 播放升级弹性
    /// </summary>
    public void PlayLevelUpSpriteTwn()
    {
        // Turning the object off and then on re-enables it even when it was already active, so
        // anything that starts when it is enabled runs again.
        levelUp.gameObject.SetActive(false);
        levelUp.gameObject.SetActive(true);
    }
    /// <summary>
    /// 整个船的弹性
    /// </summary>
    public void PlayTwnScale()
    {
        // Rewinding first makes the scale bounce replay from its start, whether the tween had
        // finished or was partway through.
        twnScale.ResetToBeginning();
        twnScale.PlayForward();
    }
    /// <summary>
    /// 播放红线动画
    /// </summary>
    public void PlayRodLineAni(int index)
    {
        // An index outside lineAni is ignored, so a ship with fewer line animators than rods does
        // nothing for the extra rods.
        if (index < 0 || index >= lineAni.Count)
        {
            return;
        }
        lineAni[index].Play("EF_SZ_01");
    }
    /// <summary>
    /// 展示拖影特效
    /// </summary>
    public void ShowTrailingEffect(bool isShow)
    {
        // Each show restarts the four-second timer that hides the trail again.
        trailingEffect.SetActive(isShow);
        if (isShow)
        {
            // The close coroutine is the only one this class starts. Hiding does not cancel a
            // timer that is already running; that timer simply hides the trail again later.
            StopAllCoroutines();
            StartCoroutine(YieldCloseTrailingEffect());
        }
    }
    public void ShowCrazyFishingEffect(bool isShow)
    {
        // CrazyFishingEffect may be left unassigned, in which case both showing and hiding do
        // nothing.
        if (CrazyFishingEffect != null)
        {
            CrazyFishingEffect.SetActive(isShow);
        }
    }
    IEnumerator YieldCloseTrailingEffect()
    {
        yield return new WaitForSeconds(4f);
        // The trail is hidden through the same method with false, which starts no new timer.
        ShowTrailingEffect(false);
    }
}
