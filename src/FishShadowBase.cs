/*
 * Pooled fish shadow. RefreshFish applies fish data (scale and sprite), OnReset places the fish at
 * a random x for its spawn point and halts it, OnMove starts it rising at a chosen speed, and
 * DoDeSpawn stops it and returns it to the pool. While enabled it listens for OnMapLevelUp and
 * swaps its data for the new map's level. That change shows only at the next OnReset, which
 * re-applies the stored data. Subclasses override these virtual steps.
 */
using UnityEngine;

public class FishShadowBase : MonoBehaviour
{
    /// <summary>
    /// Holds the data applied by RefreshFish. OnReset reuses it, so RefreshFish must have run at
    /// least once before OnReset.
    /// </summary>
    private FishDataItem fishData;
    public FishDataItem FishData
    {
        get { return fishData; }
        set { fishData = value; ; }
    }
    public SpriteRenderer picFish;
    [HideInInspector]
    public bool isShoalOfFish;
    private bool isMove;
    /// <summary>
    /// World units per second upward; OnMove replaces it.
    /// </summary>
    private float speed = 1;

    private void Start()
    {

    }


    /// <summary>
    /// Subscribing on enable and removing on disable keeps disabled fish from reacting to map
    /// level-ups.
    /// </summary>
    void OnEnable()
    {
        EventDispatcher.Instance.AddListenerTrigger("OnMapLevelUp", OnMapLevelUp);
    }
    void OnDisable()
    {
        EventDispatcher.Instance.RemoveListenerTrigger("OnMapLevelUp", OnMapLevelUp);
    }

    private void OnMapLevelUp(object value)
    {
        // A fish that never received data is left alone.
        if (FishData!=null)
        {
            MapDataItem mapDataItem = Singletons<DataModuleManger>.Instance.GetDataModule<MapDataModule>().GetNowMapData();
            // Each type reads its own level column of the current map; any other type keeps its
            // data.
            switch (FishData.FishType)
            {
                case FishType.Boss:
                    FishData = Singletons<DataModuleManger>.Instance.GetDataModule<FishDataModule>().GetDataByLevel(mapDataItem.Data.BossFishLevel, FishData.FishType);
                    break;
                case FishType.Normar:
                    FishData = Singletons<DataModuleManger>.Instance.GetDataModule<FishDataModule>().GetDataByLevel(mapDataItem.Data.FishLevel, FishData.FishType);
                    break;
                case FishType.Special:
                    FishData = Singletons<DataModuleManger>.Instance.GetDataModule<FishDataModule>().GetDataByLevel(mapDataItem.Data.SpecialFishLevel, FishData.FishType);
                    break;  
            }
        }
    }


    protected virtual void Update()
    {
        if (isMove)
        {
            transform.Translate(Vector3.up * Time.deltaTime*speed,Space.World);
        }
    }

    public virtual void RefreshFish(FishDataItem fishData)
    {
        FishData = fishData;
        float scale = fishData.Data.FishScale;
        // Non-boss fish scale only the picture child, while a boss scales its whole object.
        if (fishData.FishType!=FishType.Boss)
        {
            picFish.transform.localScale = new Vector3(scale, scale, 1);
        }
        else
        {
            transform.localScale = new Vector3(scale, scale, 1);
        }
        picFish.sprite = ResourceManager.Load<Sprite>("Texture/" + fishData.Data.ShadowIcon);
    }


    public virtual void OnMove(float normalSpeed = 0)
    {
        // Zero means pick one of the three configured speeds from a random index. Any other value
        // is used as given, as ShoalOfFish does with the fast speed.
        if (normalSpeed == 0)
        {
            int randomID = GameTools.GetRandomForInt(0, 3);
            switch (randomID)
            {
                case 0:
                    speed = GameConfigs.speed_Slow;
                    break;
                case 1:
                    speed = GameConfigs.speed_Medium;
                    break;
                case 2:
                    speed = GameConfigs.speed_Fast;
                    break;
            }
        }
        else
        {
            speed = normalSpeed;
        }
        isMove = true;
    }

    public virtual void OnReset(int pointIndex=0, bool isShoalOfFish = false)
    {
        this.isShoalOfFish = isShoalOfFish;
        RefreshFish(fishData);
        // Movement stays off until OnMove is called.
        isMove = false;
        // Shoal fish scatter within x of -1.4 to 1.4. Other fish use the range for their spawn
        // point; for example, point 1 spans -2 to 6.
        if (isShoalOfFish)
        {
            float posX = GameTools.GetRandomForFloat(-1.4f, 1.4f);
            transform.localPosition = new Vector3(posX, 0, 0);
        }
        else
        {
            float posX = 0;
            // A boss, or a point index outside 0 to 3, stays at x 0.
            if (fishData.FishType != FishType.Boss)
            {
                switch (pointIndex)
                {
                    case 0:
                        posX = GameTools.GetRandomForFloat(-2f, 3f);
                        break;
                    case 1:
                        posX = GameTools.GetRandomForFloat(-2f, 6f);
                        break;
                    case 2:
                        posX = GameTools.GetRandomForFloat(0f, 3.4f);
                        break;
                    case 3:
                        posX = GameTools.GetRandomForFloat(0f, 3.4f);
                        break;
                }
            }
            transform.localPosition = new Vector3(posX, 0, 0);
        }
 
    }

    public virtual void DoDeSpawn()
    {
        // Stops the Update movement before handing the transform back to the pool.
        isMove = false;
        PoolManager.instance.poolPrefab.DoDeSpawn(transform);
    }
}
