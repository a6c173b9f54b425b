/*
 * Provides static helpers used throughout the game: random numbers, epoch-based timestamps and
 * capped offline time, camera visibility and world-to-UI mapping, list shuffling, money text with
 * large-number units, stat bonuses on the PlayerInfo singleton, tween element replacement, hex
 * colours, reward icons and payouts with pooled popup tips, task progress, time text and an
 * equipment badge check. Most helpers read or write shared state through
 * Singletons<PlayerInfo>.Instance and the ItemDataModule from DataModuleManger, so these must
 * exist before any call. GoldToString depends on UnitConversion and the two unit tables sharing
 * one unit index. SetValueByRewardType builds its popup from GoldToString and
 * GetIconNameByRewardType.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
public static class GameTools
{
    //获取一个范围内整数，包左不包右
    public static int GetRandomForInt(int min, int max)
    {
        // Unity's integer Range leaves out max: (0, 3) yields 0, 1 or 2, and equal bounds return
        // min.
        return UnityEngine.Random.Range(min, max);
    }
    //min,max *10,将一个范围的值，扩大10被，缩小取值
    public static float GetRandomForFloat(int min, int max)
    {
        // Because both arguments are int, the integer overload runs and the result is then divided
        // by 10. So (5, 20) yields 0.5 to 1.9 in steps of 0.1, never reaching 2.0.
        float value = UnityEngine.Random.Range(min, max);
        return value / 10;
    }

    public static float GetRandomForFloat(float min, float max)
    {
        // Unlike the integer overload, Unity's float Range can return max itself.
        return UnityEngine.Random.Range(min, max);
    }
    //获取游戏关闭到最后一次登录的时间差
    public static int GetOffLineTime()
    {
        int time = 0;
        //从玩家缓存里面取数据，如果取不到，默认为0（0代表直接读取默认值，除了首次登录，其他的都是上一次退出游戏的时间）
        string quitTimeStr = PlayerPrefsTools.GetString("Application_Quit_Time_", "0");
        // The stored quit time is a string of seconds. Text that is not a whole number makes
        // long.Parse throw.
        long quitTime = long.Parse(quitTimeStr);
        //如果等于0证明是第一次登录
        if (quitTime == 0)
        {
            return time;
        }
        long nowTime = GetTime(true);
        // Elapsed seconds since the quit time, capped just below. If the quit time was 1,000 and
        // it is now 1,900, the result is 900; with MaxOffLineTime at 600 it becomes 600. A clock
        // earlier than the stored time gives a negative result, which the cap leaves as it is.
        time = (int)(nowTime - quitTime);
        //如果超过最大离线时间了，减为最大离线时间
        if (time > Singletons<PlayerInfo>.Instance.MaxOffLineTime)
        {
            time = Singletons<PlayerInfo>.Instance.MaxOffLineTime;
        }
        return time;
    }
    //获取当前时间
    public static long GetTime(bool isScend)
    {
        // Ticks are 100-nanosecond units, so this branch divides the offset tick count by
        // 10,000,000 to get whole seconds. GetOffLineTime compares against this seconds form.
        if (isScend)
        {
            //这是秒的时间
            return (System.DateTime.Now.ToUniversalTime().Ticks - 621355968000000000) / (10000000);
        }
        else
        {
            // The same offset divided by 10,000 gives milliseconds instead.
            return (DateTime.Now.ToUniversalTime().Ticks - 621355968000000000) / (10000);
        }
    }
    #region 判断某个物体否在屏幕里
    /// <summary>
    /// 判断某个物体否在屏幕里
    /// </summary>
    /// <param name="worldPos"></param>
    /// <param name="camera"></param>
    /// <returns></returns>
    public static bool IsGameObjectInCamera(Vector3 worldPos, Camera camera)
    {
        Transform camTransform = camera.transform;
        // Viewport coordinates run from 0 to 1 across the visible area. The z component is dropped
        // when the point is stored in a Vector2.
        Vector2 viewPos = camera.WorldToViewportPoint(worldPos);
        Vector3 dir = (worldPos - camTransform.position).normalized;
        // A point behind the camera can still project inside the 0 to 1 box, so a positive dot
        // product with the camera's forward vector is also required.
        float dot = Vector3.Dot(camTransform.forward, dir);
        if (dot > 0 && viewPos.x >= 0 && viewPos.x <= 1 && viewPos.y >= 0 && viewPos.y <= 1)
        {
            return true;
        }
        return false;
    }
    #endregion
    #region 世界坐标转UI坐标
    public static Vector2 WorldToUIPos(this Vector3 pos)
    {
        Vector2 screenPos = Camera.main.WorldToScreenPoint(pos);
        float hPercent = screenPos.x / Screen.width;
        float vPercent = screenPos.y / Screen.height;
        // Maps the screen onto a 720 × 1280 space centred on the origin: the screen centre gives
        // (0, 0) and the top-right corner gives (360, 640). It uses Camera.main rather than a
        // camera parameter.
        return new Vector2(hPercent * 720 - 360, vPercent * 1280 - 640);
    }
    #endregion
    #region 随机数组
    /// <summary>
    /// Moves the elements out of the list passed in one at a time, each picked at random from those
    /// left, so the caller's list ends up empty and the returned list holds a shuffled order.
    /// </summary>
    public static List<T> RandomList<T>(this List<T> array)
    {
        List<T> tempList = new List<T>();
        int tempCount = array.Count;
        for (int i = 0; i < tempCount; i++)
        {
            int _index = UnityEngine.Random.Range(0, array.Count);
            tempList.Add(array[_index]);
            array.RemoveAt(_index);
        }
        return tempList;
    }
    #endregion
    public static T FindComponent<T>(this Transform trans, string path)
    {
        // If the path matches no child, Find returns null and the GetComponent call throws.
        return trans.Find(path).GetComponent<T>();
    }
    #region 金币转字符串
    /// <summary>
    /// 金币转字符串
    /// </summary>
    /// <param name="gold">金币</param>
    /// <param name="isAbbreviate">是否缩略</param>
    /// <param name="isWhole">是否取整（否则保留三位小数）</param>
    /// <returns>转化后的字符串</returns>
    public static string GoldToString(double gold, bool isAbbreviate = true, bool isWhole = true,bool isLine =false)
    {
        string result = string.Empty;
        int count = 0;
        // UnitConversion returns the scaled value and sets count to the unit index, where 0 means
        // below one million.
        double rate = UnitConversion(gold, ref count);
        if (isAbbreviate)
        {
            if (count > 0)
            {
                if (isWhole)
                {
                    if (isLine)
                    {
                        // The "0" format rounds to a whole number: 12,700,000 gives rate 12.7 and
                        // "13Mil".
                        result = string.Format("{0}\n{1}", rate.ToString("0"), dicUnitAbbreviate[count]);
                    }
                    else
                    {
                        result = string.Format("{0}{1}", rate.ToString("0"), dicUnitAbbreviate[count]);
                    }
                }
                else
                {
                    if (isLine)
                    {
                        // "0.000" keeps three decimals and uses the current culture's decimal
                        // separator.
                        result = string.Format("{0}\n{1}", rate.ToString("0.000"), dicUnitAbbreviate[count]);
                    }
                    else
                    {
                        result = string.Format("{0}{1}", rate.ToString("0.000"), dicUnitAbbreviate[count]);
                    }
                }
            }
            else
            {
                // Below one million no unit or fixed format is used, so 999,999.5 prints as
                // "999999.5". This branch and the plain branch further down produce the same text.
                result = rate.ToString();
            }
        }
        else
        {
            if (count > 0)
            {
                if (isWhole)
                {
                    if (isLine)
                    {
                        result = string.Format("{0}\n{1}", rate.ToString("0"), dicUnit[count]);
                    }
                    else
                    {
                        result = string.Format("{0}{1}", rate.ToString("0"), dicUnit[count]);
                    }
                }
                else
                {
                    if (isLine)
                    {
                        // Only the full-name, three-decimal, two-line case wraps the unit in a
                        // rich-text size tag.
                        result = string.Format("{0}\n<size=40>{1}</size>", rate.ToString("0.000"), dicUnit[count]);
                    }
                    else
                    {
                        result = string.Format("{0}{1}", rate.ToString("0.000"), dicUnit[count]);
                    }
                }
            }
            else
            {
                result = rate.ToString();
            }
        }
        // Every result starts with "$": 3,450,000 gives "$3.450Million", or "$3Mil" abbreviated
        // with isWhole.
        return "$"+result;
    }

    /// <summary>
    /// Keys 1 to 11 match the counts UnitConversion produces. A value of 1e39 or more reaches count
    /// 12, which has no entry, so the indexer throws KeyNotFoundException.
    /// </summary>
    private static Dictionary<int, string> dicUnit=new Dictionary<int, string>
    {
            { 1,"Million"},
            { 2,"Billion"},
            { 3,"Trillion"},
            { 4,"Quadrillion"},
            { 5,"Quintillion"},
            { 6,"Sextillion"},
            { 7,"Septillion"},
            { 8,"Octillion"},
            { 9,"Nonillion"},
            { 10,"Decillion"},
            { 11,"Undecillion"},
    };
    /// <summary>
    /// 单位转换
    /// </summary>
    /// <param name="value">值</param>
    /// <param name="count">单位</param>
    /// <returns></returns>
    private static double UnitConversion(double value, ref int count)
    {
        // The first step divides by a million and each later step by a thousand. For
        // 3,450,000,000: it becomes 3,450 with count 1, then 3.45 with count 2, which is
        // "Billion". Callers must start with count at 0, otherwise the million step is skipped.
        if (count == 0)
        {
            if (value >= 1000000)
            {
                count += 1;
                value /= 1000000;
                value = UnitConversion(value, ref  count);
            }
        }
        else
        {
            if (value >= 1000)
            {
                count += 1;
                value /= 1000;
                value = UnitConversion(value, ref  count);
            }
        }
        return value;
    }

    /// <summary>
    /// Same keys as dicUnit, so the same count selects the short form.
    /// </summary>
    private static Dictionary<int, string> dicUnitAbbreviate=new Dictionary<int, string>
    {
        { 1,"Mil"},
        { 2,"Bil"},
        { 3,"Tri"},
        { 4,"Qua"},
        { 5,"Qui"},
        { 6,"Sex"},
        { 7,"Sep"},
        { 8,"Oct"},
        { 9,"Non"},
        { 10,"Dec"},
        { 11,"Und"},
    };
    #endregion

    #region -----------
    /// <summary>
    /// functionID selects which PlayerInfo bonus changes. With isAdd false the same amount is
    /// subtracted, so a remove call undoes a matching add. IDs outside 0 to 20 change nothing.
    /// Cases 6, 17, 18 and 19 use int.Parse, so text with a decimal point throws there.
    /// </summary>
    public static void AttributeChange(int functionID, string functionValue, bool isAdd = true)
    {
        switch (functionID)
        {
            // Most cases follow this pattern: parse a float, negate it when removing, then add it
            // to the field.
            case 0:
                // The table values use a decimal point, whatever the device's culture.
                float value0 = float.Parse(functionValue, CultureInfo.InvariantCulture);
                if (!isAdd)
                {
                    value0 = -1 * value0;
                }
                Singletons<PlayerInfo>.Instance.AddFishingGold += value0;
                break;
            case 1:
                float value1 = float.Parse(functionValue, CultureInfo.InvariantCulture);
                if (!isAdd)
                {
                    value1 = -1 * value1;
                }
                Singletons<PlayerInfo>.Instance.AddFishNumber += value1;
                break;
            case 2:
                float value2 = float.Parse(functionValue, CultureInfo.InvariantCulture);
                if (!isAdd)
                {
                    value2 = -1 * value2;
                }
                Singletons<PlayerInfo>.Instance.AddAutoFishingSpeed += value2;
                break;
            case 3:
                float value3 = float.Parse(functionValue, CultureInfo.InvariantCulture);
                if (!isAdd)
                {
                    value3 = -1 * value3;
                }
                Singletons<PlayerInfo>.Instance.AddAutoFishingProbability += value3;
                break;
            case 4:
                float value4 = float.Parse(functionValue, CultureInfo.InvariantCulture);
                if (!isAdd)
                {
                    value4 = -1 * value4;
                }
                Singletons<PlayerInfo>.Instance.AddOffLineGold += value4;
                break;
            case 5:
                float value5 = float.Parse(functionValue, CultureInfo.InvariantCulture);
                if (!isAdd)
                {
                    value5 = -1 * value5;
                }
                Singletons<PlayerInfo>.Instance.AddDriftBoxGold += value5;
                break;
            case 6:
                int value6 = int.Parse(functionValue);
                if (!isAdd)
                {
                    value6 = -1 * value6;
                }
                Singletons<PlayerInfo>.Instance.AddShoalOfFishNumber += value6;
                break;
            case 7:
                float value7 = float.Parse(functionValue, CultureInfo.InvariantCulture);
                if (!isAdd)
                {
                    value7 = -1 * value7;
                }
                Singletons<PlayerInfo>.Instance.AddRefreshShoalOfFish += value7;
                break;
            case 8:
                int value8 = int.Parse(functionValue);
                if (isAdd)
                {
                    // Case 8 scales instead of adding. With a value of 2, a reward of 1 becomes 2,
                    // and the removal divides it back to 1. An add and its remove therefore cancel
                    // only when applied with the same value.
                    Singletons<PlayerInfo>.Instance.AddAllGoldReward *= value8;
                }
                else
                {
                    Singletons<PlayerInfo>.Instance.AddAllGoldReward /= value8;
                }
                break;
            case 9:
                float value9 = float.Parse(functionValue, CultureInfo.InvariantCulture);
                if (!isAdd)
                {
                    value9 = -1 * value9;
                }
                Singletons<PlayerInfo>.Instance.RefreshSpecialFishTime += value9;
                break;
            case 10:
                float value10 = float.Parse(functionValue, CultureInfo.InvariantCulture);
                if (!isAdd)
                {
                    value10 = -1 * value10;
                }
                Singletons<PlayerInfo>.Instance.AddRefreshSpercialFish += value10;
                break;
            case 11:
                float value11 = float.Parse(functionValue, CultureInfo.InvariantCulture);
                if (!isAdd)
                {
                    value11 = -1 * value11;
                }
                Singletons<PlayerInfo>.Instance.AddSpercialFishProbability += value11;
                break;
            case 12:
                float value12 = float.Parse(functionValue, CultureInfo.InvariantCulture);
                if (!isAdd)
                {
                    value12 = -1 * value12;
                }
                Singletons<PlayerInfo>.Instance.AddSpercialFishPrice += value12;
                break;
            case 13:
                float value13 = float.Parse(functionValue, CultureInfo.InvariantCulture);
                if (!isAdd)
                {
                    value13 = -1 * value13;
                }
                Singletons<PlayerInfo>.Instance.AddAttack += value13;
                break;
            case 14:
                float value14 = float.Parse(functionValue, CultureInfo.InvariantCulture);
                if (!isAdd)
                {
                    value14 = -1 * value14;
                }
                Singletons<PlayerInfo>.Instance.AddBossFishPrice += value14;
                break;
            case 15:
                float value15 = float.Parse(functionValue, CultureInfo.InvariantCulture);
                if (!isAdd)
                {
                    value15 = -1 * value15;
                }
                Singletons<PlayerInfo>.Instance.AddRefreshBoxProbability += value15;
                break;
            case 16:
                float value16 = float.Parse(functionValue, CultureInfo.InvariantCulture);
                if (!isAdd)
                {
                    value16 = -1 * value16;
                }
                Singletons<PlayerInfo>.Instance.AddRefreshBoxTime += value16;
                break;
            case 17:
                int value17 = int.Parse(functionValue);
                if (!isAdd)
                {
                    value17 = -1 * value17;
                }
                Singletons<PlayerInfo>.Instance.MaxAddFishBody += value17;
                break;
            case 18:
                int value18 = int.Parse(functionValue);
                if (!isAdd)
                {
                    value18 = -1 * value18;
                }
                Singletons<PlayerInfo>.Instance.MinAddFishBody += value18;
                break;
            case 19:
                int value19 = int.Parse(functionValue);
                if (!isAdd)
                {
                    value19 = -1 * value19;
                }
                Singletons<PlayerInfo>.Instance.MaxOffLineTime += value19;
                break;
            case 20:
                // SecondGold is parsed as a double, unlike the float fields above.
                double value20 = double.Parse(functionValue, CultureInfo.InvariantCulture);
                if (!isAdd)
                {
                    value20 = -1 * value20;
                }
                Singletons<PlayerInfo>.Instance.SecondGold += value20;

                break;
        }
    }
    public static string DesValueString(int desValue, int level)
    {
        // Multiplies the two values and wraps the result in a red rich-text colour tag: 5 and
        // level 3 give 15 in red.
        return ("<color=#FF0000>" + (desValue * level).ToString() + "</color>");
    }
    #endregion

    #region 动画类
    public static TweenElement PlayTweenElement(TweenElement mFrom,Transform mMain, TweentriggerType mType, int mGroup = 0)
    {
        if (mFrom != null)
        {
            // Setting mFrom to null only clears this parameter. The caller's variable still refers
            // to the cleared element until it is replaced with the returned one. The three
            // creating helpers differ only in the two flags they pass to the TweenElement
            // constructor.
            mFrom.DoClear();
            mFrom = null;
        }
        return new TweenElement(mMain, mType, false, true, mGroup);
    }
    public static TweenElement PlayReverseTweenElement(TweenElement mFrom, Transform mMain, TweentriggerType mType, int mGroup = 0)
    {
        if (mFrom != null)
        {
            mFrom.DoClear();
            mFrom = null;
        }
        return new TweenElement(mMain, mType, false, false, mGroup);
    }
    public static TweenElement ResetTweenElement(TweenElement mFrom, Transform mMain, TweentriggerType mType, int mGroup = 0)
    {
        if (mFrom != null)
        {
            mFrom.DoClear();
            mFrom = null;
        }
        return new TweenElement(mMain, mType, true, false, mGroup);
    }
    public static TweenElement ClearTweenElement(TweenElement mFrom, Transform mMain, TweentriggerType mType, int mGroup = 0)
    {
        if (mFrom != null)
        {
            // Returns whatever DoClear produces for that type and group, or null when there is no
            // element.
            return mFrom.DoClear(mType, mGroup);
        }
        return null;
    }
    #endregion

    #region 16进制转颜色
    public static Color HexToColor(this string hex)
    {
        // Expects exactly RRGGBBAA with no leading "#". Each pair is scaled from 0 to 255 down to
        // 0 to 1, so "FF800080" becomes (1, 0.502, 0, 0.502). Shorter text makes Substring throw.
        byte br = byte.Parse(hex.Substring(0, 2), NumberStyles.HexNumber);
        byte bg = byte.Parse(hex.Substring(2, 2), NumberStyles.HexNumber);
        byte bb = byte.Parse(hex.Substring(4, 2), NumberStyles.HexNumber);
        byte ba = byte.Parse(hex.Substring(6, 2), NumberStyles.HexNumber);
        float r = br / 255f;
        float g = bg / 255f;
        float b = bb / 255f;
        float a = ba / 255f;
        return new Color(r, g, b, a);
    }
    #endregion
    #region 通过奖励类型获取ICon
    /// <summary>
    /// 通过奖励类型获取ICon
    /// </summary>
    /// <param name="type"></param>
    /// <returns></returns>
    public static string GetIconNameByRewardType(RewardType type, int itemID = 0)
    {
        // Any RewardType other than these three returns an empty string. Item with an ID of 0 gets
        // a generic icon.
        string result = string.Empty;
        switch (type)
        {
            case RewardType.Gold:
                result = "UI_Icon_06";
                break;
            case RewardType.Diamond:
                result = "UI_XG_08";
                break;
            case RewardType.Item:
                if (itemID != 0)
                {
                    result = GetIconNameByItemID(itemID);
                }
                else
                {
                    result = "UI_Icon_12";
                }

                break;
        }
        return result;
    }
    /// <summary>
    /// 获取道具的iCOn
    /// </summary>
    /// <param name="itemId"></param>
    /// <returns></returns>
    private static string GetIconNameByItemID(int itemId)
    {
        // An item ID with no data returns an empty icon name instead of failing.
        var result = Singletons<DataModuleManger>.Instance.GetDataModule<ItemDataModule>().GetDataById(itemId);
        if (result != null)
        {
            return result.Data.Icon;
        }
        else
        {
            return string.Empty;
        }
    }

    //奖励类型对应值，（道具为道具ID，金币和钻石为数量）
    //tipType  加数字提示类型
    public static void SetValueByRewardType(RewardType type, double value, TipType tipType = TipType.Main, int itemID = 0)
    {
        // Gold is added as a double. Diamonds are truncated to int, so 2.9 adds 2. Items add to
        // that item's Num, and an ID of 0 adds nothing.
        switch (type)
        {
            case RewardType.Gold:
                Singletons<PlayerInfo>.Instance.Gold += value;
                break;
            case RewardType.Diamond:
                Singletons<PlayerInfo>.Instance.Diamond +=(int)value;
                break;
            case RewardType.Item:
                if (itemID != 0)
                {
                    var dataItem = Singletons<DataModuleManger>.Instance.GetDataModule<ItemDataModule>().GetDataById(itemID);
                    dataItem.Num += (int)value;
                }
                break;
        }

        // Items return here, so they never show a popup.
        if (type == RewardType.Item)
        {
            return;
        }
        string res = string.Empty;

        // The tip type chooses which pooled prefab is spawned. A TipType not listed leaves the
        // name empty.
        switch (tipType)
        {
            case TipType.Normar:
                res = "AddGoldTip";
                break;
            case TipType.RushTime:
                res = "AddGoldTipRushTime";
                break;
            case TipType.Main:
                res = "AddGoldTipMain";
                break;
        }
        if (type == RewardType.Diamond)
        {
            // Diamonds also spawn a money animation on the canvas. Moving it last among its
            // siblings draws it above earlier UI.
            var moneyAni = PoolManager.instance.poolPrefab.DoSpawnItem<Transform>("MoneyAnimation", GameManager.instance.canvas.transform, Vector2.zero, 1);
            moneyAni.SetAsLastSibling();
        }
        var AddGoldTips = PoolManager.instance.poolPrefab.DoSpawnItem<AddGoldTip>(res, GameManager.instance.canvas.transform, Vector2.zero, 1);
        if (type == RewardType.Gold)
        {
            // Gold text uses the abbreviated whole-number form, so 12,700,000 shows "+$13Mil".
            // Diamonds below print the raw double, which may show a fraction that was dropped when
            // it was added.
            AddGoldTips.Show("+" + GoldToString(value, true, true), GetIconNameByRewardType(type));
        }
        else
        {
            AddGoldTips.Show("+" + value.ToString(), GetIconNameByRewardType(type));
        }
        AddGoldTips.transform.SetAsLastSibling();
    }
    #endregion

    #region 任务相关
    public static void SetTaskProgress(TaskType task)
    {
        // Nothing happens when there is no current task or when its type differs from the reported
        // one.
        TaskDataItem taskData = Singletons<DataModuleManger>.Instance.GetDataModule<TaskDataModule>().GetNowTaskData();
        if (taskData == null)
        {
            return;
        }
        if (task == taskData.TaskType)
        {
            if (task == TaskType.LevelUpMap)
            {
                // For map upgrades, progress counts only for tasks 2, 7 and 11, once the map level
                // reaches 2, 3 and 9 respectively.
                if (Singletons<PlayerInfo>.Instance.NowTaskID == 2 && Singletons<PlayerInfo>.Instance.NowMapLevel >= 2)
                {
                    taskData.NowProgress++;
                }
                else if (Singletons<PlayerInfo>.Instance.NowTaskID == 7 && Singletons<PlayerInfo>.Instance.NowMapLevel >= 3)
                {
                    taskData.NowProgress++;
                }
                else if (Singletons<PlayerInfo>.Instance.NowTaskID == 11 && Singletons<PlayerInfo>.Instance.NowMapLevel >= 9)
                {
                    taskData.NowProgress++;
                }
            }
            else if (task == TaskType.CrewCount)
            {
                // Crew tasks take the current unlock count rather than counting calls, so repeated
                // reports do not add up.
                taskData.NowProgress = CrewDataModule.CrewUnlockCount;
            }
            else if (task == TaskType.LevelUpShip)
            {
                // Ship upgrades count only for task 4 with a ship level of 2 or more.
                if (Singletons<PlayerInfo>.Instance.NowTaskID == 4 && Singletons<PlayerInfo>.Instance.NowShipLevel >= 2)
                {
                    taskData.NowProgress ++ ;
                }
            }
            else
            {
                // Every other matching task type gains one step per call.
                taskData.NowProgress++;
            }
        }
    }
    #endregion

    //时间转化字符串
    public static string TimeToString(out string hStr, out string mStr, out string sStr, int time)
    {
        // Splits seconds into parts: 3,725 gives 1 h, 2 m, 5 s, returned as "01:02:05" with hStr
        // "1h". Hours are not wrapped at 24, so 90,000 gives "25:00:00".
        int h = time / 60 / 60;
        int m = time % (60 * 60) / 60;
        int s = (time % (60 * 60)) % 60;
        string value = string.Empty;
        if (h < 10)
        {
            value = value + "0" + h;
        }
        else
        {
            value += h;
        }
        hStr = string.Format("{0}h", h);
        value += ":";
        if (m < 10)
        {
            value = value + "0" + m;
        }
        else
        {
            value += m;
        }
        mStr = string.Format("{0}m", m);
        value += ":";
        if (s < 10)
        {
            value = value + "0" + s;
        }
        else
        {
            value += s;
        }
        sStr = string.Format("{0}s", s);
        return value;
    }
    //检测装备是否有锁定和升级的
    public static bool CheckEquipItemState()
    {
        // The lists come from GetDataList(true) and GetUnLockUnEquipData.
        List<ItemDataItem> equippedItems = Singletons<DataModuleManger>.Instance.GetDataModule<ItemDataModule>().GetDataList(true);
        List<ItemDataItem> unequippedItems = Singletons<DataModuleManger>.Instance.GetDataModule<ItemDataModule>().GetUnLockUnEquipData();
        // Reports true when the first list has fewer than four entries and the second is not
        // empty, or when any item is flagged IsNew or IsLevelUp. The checks run in that order and
        // stop at the first match.
        if (equippedItems.Count < 4 && unequippedItems.Count > 0)
        {
            return true;
        }
        for (int i = 0; i < Singletons<DataModuleManger>.Instance.GetDataModule<ItemDataModule>().listData.Count; i++)
        {
            if (Singletons<DataModuleManger>.Instance.GetDataModule<ItemDataModule>().listData[i].IsNew)
            {
                return true;
            }
        }
        for (int i = 0; i < Singletons<DataModuleManger>.Instance.GetDataModule<ItemDataModule>().listData.Count; i++)
        {
            if (Singletons<DataModuleManger>.Instance.GetDataModule<ItemDataModule>().listData[i].IsLevelUp)
            {
                return true;
            }
        }

        return false;
    }
}
