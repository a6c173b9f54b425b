/*
 * Holds the player's saved progress and the gameplay modifiers derived from it, persisting most
 * values through PlayerPrefsTools and announcing changes through EventDispatcher. Init loads
 * everything with isInit set, so setters that check that flag skip their change events and, for
 * the ship maximum, its analytics log while loading. Setting NowShipLevel or NowMapLevel runs
 * OnShipLevelUp or OnMapLevelUp, which raise the matching maximum, rebuild the unlocked skills or
 * open crew, and update the background. Each FishingNumber change drives the guide steps, the
 * crew-video countdown, task progress and rebirth exp, which GameReset folds into EarningBonus
 * before sending ship, map and gold back to the start.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// 玩家数据
/// </summary>
public class PlayerInfo: Singletons <PlayerInfo>
{
	#region 参数
	//是否初始化完成
	bool isInit = true;
	//钻石
	int diamond;
	/// <summary>
	/// A rise is logged as a gain and a fall as a spend, using the difference. Example: 50 to 80
	/// logs 30 as added; 80 to 60 logs 20 as consumed. Setting an equal value logs nothing.
	/// </summary>
	public int Diamond {
		get{ return diamond; }
		set{ 
			if (diamond < value) {
				int count = value - diamond;
				SDKManager.LogQuest (count, QuestStatus.START, ZALBEDORPoint.AddDianmondNum);
				//Flurry打点
				SDKManager.LogByFlurry (ZALBEDORPoint.AddDianmondNum, count.ToString ());
				//Branch打点
				SDKManager.LogByBranch (ZALBEDORPoint.AddDianmondNum, count.ToString ());

			} else if (diamond > value) {
				int count = diamond - value;
				SDKManager.LogQuest (count, QuestStatus.START, ZALBEDORPoint.ConsumeDiamondNum);
				//Flurry打点
				SDKManager.LogByFlurry (ZALBEDORPoint.ConsumeDiamondNum, count.ToString ());
				//Branch打点
				SDKManager.LogByBranch (ZALBEDORPoint.ConsumeDiamondNum, count.ToString ());
			}
			diamond = value; 
			// isInit is true until Init finishes, so no change event fires while data is still
			// loading.
			if (!isInit) {
				EventDispatcher.Instance.InvokeTrigger ("OnDiamondChange", value);
			}

		}
	}
	//金币
	double gold;
	/// <summary>
	/// Negative values clamp to 0, then the value is rounded to a whole number with Math.Round's
	/// default to-even rule. Example: 12.6 becomes 13 and 12.5 becomes 12.
	/// </summary>
	public double Gold {
		get{ return gold; }
		set {
			gold = value; 
			if (gold < 0) {
				gold = 0; 
			}
			//小数点后保留0位，用于处理流浪小游戏后，金币输入有小数点
			gold = Math.Round (gold, 0);

		// Guide step 4 starts once step 3 has played, step 4 has not, and the rounded gold is at
		// least 200.
		if (NewUserGuideView.instance.GetGuideItem (3).IsPlay && NewUserGuideView.instance.GetGuideItem (4).IsPlay == false && gold >= 200) {
			NewUserGuideView.instance.StartGuide (4);
		}

			if (!isInit) {
				EventDispatcher.Instance.InvokeTrigger ("OnGoldChange", gold);
			}
		}
	}
		#region 属性
		//渔船等级
		int nowShipLevel;
		/// <summary>
		/// A stored level of 0 reads as 1, so callers always see a level of at least 1.
		/// </summary>
		public int NowShipLevel { 
			get { 
				//应用内版本同意隐私政策后，存档数据没有ShipLevel字段会报错，这里做个处理，当等级为0的时候默认为1
				if (nowShipLevel == 0) {
					return 1;
				}
				return nowShipLevel;
			}
			set { 
				// A level with no ship data is ignored and leaves the current level, the saved
				// value and the skills unchanged.
				ShipDataItem shipData = Singletons<DataModuleManger>.Instance.GetDataModule<ShipDataModule>().GetDataByLevel(value);
				if (shipData != null) {
					nowShipLevel = value;
					// The getter's value is saved, so a raw 0 is never written here.
					PlayerPrefsTools.SetData ("NowShipLevel_", NowShipLevel);
					OnShipLevelUp ();
				}
			} 
		}
		//船最大等级
		int maxShipLevel;
		/// <summary>
		/// Always persisted; the three analytics logs run only after Init has finished.
		/// </summary>
		public int MaxShipLevel {
			get{ return maxShipLevel; }
			set{ 
				maxShipLevel = value;
				if (!isInit){
					//XAL打点
					SDKManager.LogQuest(maxShipLevel,QuestStatus.START,ZALBEDORPoint.ShipmaxCount);
					//Flurry打点
					SDKManager.LogByFlurry(ZALBEDORPoint.ShipmaxCount,maxShipLevel.ToString());
					//Branch打点
					SDKManager.LogByBranch(ZALBEDORPoint.ShipmaxCount,maxShipLevel.ToString());
				}
				PlayerPrefsTools.SetData ("MaxShipLevel_", maxShipLevel);
			}
		}
		//当前地图id
		int nowMapLevel = 1;
		public int NowMapLevel{
			get{ return nowMapLevel; }
			// Every assignment is saved and runs OnMapLevelUp, even when the value is unchanged.
			set {
				nowMapLevel = value; 
				PlayerPrefsTools.SetData ("PlayerInfo_NowMapID_", nowMapLevel);
				OnMapLevelUp ();
			}
		}
		//最大地图ID
		int maxMapLevel = 1;
		public int MaxMapLevel{
			get{return maxMapLevel;}
			// Logs the new maximum to all three analytics services on every assignment, including
			// one made from OnMapLevelUp during Init.
			set{
				maxMapLevel= value;
				//branchKit打点
				SDKManager.LogByBranch (ZALBEDORPoint.Mapmaxnum, maxMapLevel.ToString ());
				//Flurry打点
				SDKManager.LogByFlurry (ZALBEDORPoint.Mapmaxnum, maxMapLevel.ToString());
				//zalbedor
				SDKManager.LogQuest(maxMapLevel,QuestStatus.START,ZALBEDORPoint.Mapmaxnum);
				PlayerPrefsTools.SetData ("MaxMapLevel_", value);
			}
		}
		//钓鱼次数
		int fishingNumber;
		public int FishingNumber{
			get{ return fishingNumber; }
			set { 
				fishingNumber = value;
				// At 100 catches crew 0 is unlocked and guide step 5 starts; its callback hides
				// the second crew grid item and opens the crew info box for crew 0.
				if (fishingNumber >= 100) {
					if (!Singletons<DataModuleManger>.Instance.GetDataModule<CrewDataModule> ().listData [0].IsUnLock) {
						Singletons<DataModuleManger>.Instance.GetDataModule<CrewDataModule> ().listData [0].IsUnLock = true;
					}
					if (NewUserGuideView.instance.GetGuideItem (5).IsPlay == false) {
						NewUserGuideView.instance.StartGuide (5, delegate() {
							var grid = Singletons<ViewManager>.Instance.GetView<MainView> ().groupCrew.transform.GetChild (1).GetComponent <GridItem> ();
							grid.gameObject.SetActive (false);
							Singletons<ViewManager>.Instance.OpenView<MessageBoxView> (MessageBoxViewType.CrewInfo, Singletons<DataModuleManger>.Instance.GetDataModule<CrewDataModule> ().listData [0], grid);
						});
					}
				}
				// Guide step 6 starts at 150 catches if it has not played yet.
				if (fishingNumber >= 150 && NewUserGuideView.instance.GetGuideItem (6).IsPlay == false) {
					NewUserGuideView.instance.StartGuide (6);
				}

				//钓多少次开启一次船员广告
				if(isInit){
					// While loading, the countdown is reseeded before it is decremented below.
					CheckCrewVideoCD ();
				}
				// The crew video fires only when the countdown reaches exactly 0 while IsCrewVideo
				// is false; the countdown is then reseeded and the flag raised.
				fishingCount--;
				if (fishingCount == 0&&!IsCrewVideo) {
					CheckCrewVideoCD ();
					IsCrewVideo = true;
					if (!isInit) {
						EventDispatcher.Instance.InvokeTrigger ("CrewVideo", value);
					}
				}
				// Rebirth exp per catch scales with the current map. Example: map 5 with
				// ExpMultiple 0.2 adds 5/100 × 1.2 = 0.06.
				GameTools.SetTaskProgress (TaskType.CatchFish);
				NowFishExp += (NowMapLevel / 100.0f) * (1 + ExpMultiple);
				if (!isInit) {
					EventDispatcher.Instance.InvokeTrigger ("OnFishingNumberChange", value);
				}
			}
		}

		//檢查船員廣告cd
		public void CheckCrewVideoCD(){
			//当前已解锁船员加起来等级除以已解锁船员数量
			List<CrewDataItem> list = Singletons<DataModuleManger>.Instance.GetDataModule<CrewDataModule> ().GetUnlockListData ();
			// Averages LevelUpSpend over unlocked crew with integer division, then picks a catch
			// count by tier. Example: spends 10, 30 and 40 sum to 80, 80/3 gives 26, which selects
			// 200. With no unlocked crew the average stays 0 and the count is 100.
			int averageLevelUpSpend = 0;
			for (int i = 0; i < list.Count; i++) {
				averageLevelUpSpend += list [i].LevelUpSpend;
			}
			if (list.Count > 0) {
				averageLevelUpSpend /= list.Count;
			}
			//低级
			if (averageLevelUpSpend < 20) {
				fishingCount = 100;
			}
			//中级
			else if (averageLevelUpSpend >= 20 && averageLevelUpSpend < 30) {
				fishingCount = 200;
			}
			//高级
			else if (averageLevelUpSpend >= 30 && averageLevelUpSpend < 50) {
				fishingCount = 350;
			}
			//巅峰
			else if (averageLevelUpSpend >= 50) {
				fishingCount = 500;
			}
		}

		//钓多少次开启一次船员广告
		int fishingCount;
		//是否钓次数会看船员广告
		public static bool IsCrewVideo = false;
		//当前任务ID
		int nowTaskID;
		/// <summary>
		/// An ID past the last task's ID wraps to 0. Example: if the last task ID is 50, setting 51
		/// stores 0. The task list must not be empty, since its last entry is read.
		/// </summary>
		public int NowTaskID{
			get{ return nowTaskID; }
			set { 
				nowTaskID = value; 
				int taskLenth = Singletons<DataModuleManger>.Instance.GetDataModule<TaskDataModule>().listData.Count;
				if (nowTaskID > Singletons<DataModuleManger>.Instance.GetDataModule<TaskDataModule>().listData[taskLenth-1].Data.ID)
				{
					nowTaskID = 0;
				}
				PlayerPrefsTools.SetData ("NowTaskID_", nowTaskID);

				if (!isInit) {
					EventDispatcher.Instance.InvokeTrigger ("OnTaskIDChange", nowTaskID);
				}
				// Re-evaluates the map, ship and crew-count tasks against the newly set task.
				GameTools.SetTaskProgress (TaskType.LevelUpMap);
				GameTools.SetTaskProgress (TaskType.LevelUpShip);
				GameTools.SetTaskProgress (TaskType.CrewCount);
			}
		}
		//福利礼盒金币翻倍
		//玩家拥有福利礼盒翻倍值
		int earningsMultiple;
		/// <summary>
		/// Values below 1 are raised to 1, so the multiple never scales earnings down or to zero.
		/// </summary>
		public int EarningsMultiple{
			get{ return earningsMultiple; }
			set { 
				earningsMultiple = value;
				if (earningsMultiple < 1) {
					earningsMultiple = 1;
				}
				PlayerPrefsTools.SetData ("EarningsMultiple", earningsMultiple);
			}
		}
		//剩余秒数
		int earningsMultipleTime;
		/// <summary>
		/// Negative values clamp to 0; the change event fires only after loading, and the value is
		/// always saved.
		/// </summary>
		public int EarningsMultipleTime{
			get{ return earningsMultipleTime; }
			set {
				earningsMultipleTime = value; 
				if (earningsMultipleTime < 0) {
					earningsMultipleTime = 0;
				} 
				if (!isInit) {
					EventDispatcher.Instance.InvokeTrigger ("OnEarningTimeChange", null);
				}
				PlayerPrefsTools.SetData ("EarningsMultipleTime", earningsMultipleTime);
			}
		}
		//已钓的鱼获得的转生经验
		float fishedExp;
		/// <summary>
		/// Negative values clamp to 0, but the unclamped value passed in is what gets saved.
		/// </summary>
		public float FishedExp
		{
			get{ return fishedExp; }
			set{ 
				fishedExp = value; 
				if(fishedExp<0){
			fishedExp = 0;
				}
				PlayerPrefsTools.SetData ("FishedExp", value);
			}
		}
		//当前钓的鱼产生的转生经验
		float nowFishExp;
		/// <summary>
		/// Negative values clamp to 0; the event fires only after loading, and the value passed in
		/// is what gets saved.
		/// </summary>
		public float NowFishExp
		{
			get{ return nowFishExp; }
			set{
				nowFishExp = value;
				if(nowFishExp<0){
					nowFishExp = 0;
				}
				if (!isInit) {
					EventDispatcher.Instance.InvokeTrigger ("OnNowFishExpChange", null);
				}
				PlayerPrefsTools.SetData ("NowFishExp", value);
			}
		}
		//本次转生生命值
		int earningBonus;
		public int EarningBonus
		{
			get{ return earningBonus; }
			set{ 
				earningBonus = value; 
				if(earningBonus < 0){
					earningBonus = 0;
				}
				PlayerPrefsTools.SetData ("EarningBonus", earningBonus);
			}
		}
		//上一次的转生生命值
		int lastEarningBonus;
		/// <summary>
		/// Clamped at 0 in memory, while the assigned value is saved as given.
		/// </summary>
		public int LastEarningBonus
		{
			get{ return lastEarningBonus; }
			set{ 
				lastEarningBonus = value; 
				if(lastEarningBonus < 0){
					lastEarningBonus = 0;
				}
				PlayerPrefsTools.SetData ("LastEarningBonus", value);
			}
		}
		//船上所有技能提升值
		float expMultiple;
		public float ExpMultiple
		{
			get{ return expMultiple; }
			set{
				expMultiple = value; 
				PlayerPrefsTools.SetData ("ExpMultiple", value);
			}
		}
		//第几次转生
		int gameResetCount;
		public int GameResetCount
		{
			get{ return gameResetCount; }
			set
			{ 
				gameResetCount = value; 
				PlayerPrefsTools.SetData ("GameResetCount", value);
			}
		}
		//副本特殊海域
		//任务黄金海域
		bool isGoldenSea;
		/// <summary>
		/// Turning the golden sea on adds 30 to GoldenSeaTime and switches the background to a
		/// fixed colour; turning it off restores the current map's colour. Neither this flag nor
		/// its timer is persisted.
		/// </summary>
		public bool IsGoldenSea
		{
			get{ return isGoldenSea; }
			set{
				isGoldenSea = value; 
				if (isGoldenSea) {
				GoldenSeaTime += 30;
					GameManager.instance.BackGroundColorChange("FFEB04FF",true);
				} else {
				GameManager.instance.BackGroundColorChange(Singletons<DataModuleManger>.Instance.GetDataModule<MapDataModule>().GetNowMapData().Data.BGColor,true);
				}
			}
		}
		int goldenSeaTime;
		public int GoldenSeaTime{
			get{ return goldenSeaTime; }
			set{ 
				goldenSeaTime = value; 
			}
		}
		//任务疯狂钓鱼
		bool isCrazyFishing;
		/// <summary>
		/// Turning crazy fishing on resets the auto-fishing cooldown from NumericalFormula and adds
		/// 30 to CrazyFishingTime; the ship effect follows the flag either way.
		/// </summary>
		public bool IsCrazyFishing
		{
			get{ return isCrazyFishing; }
			set{ 
				isCrazyFishing = value; 
				GameManager.instance.Ship.ShowCrazyFishingEffect (isCrazyFishing);
				if (isCrazyFishing) {
					FishPointManager.instance.autoFishingTimeCD = NumericalFormula.GetAutoFishingTime();
			CrazyFishingTime += 30;
				}
			}
		}
		int crazyFishingTime;
		public int CrazyFishingTime{
			get{ return crazyFishingTime; }
			set{ 
				crazyFishingTime = value; 
			}
		}
		#endregion




		//金币掉落数量，影响实际收益
		int addAllGoldReward = 1;
		/// <summary>
		/// The getter adds 5 during the golden sea; the stored value never drops below 1. Example:
		/// a stored 3 reads as 8 in the golden sea.
		/// </summary>
		public int AddAllGoldReward {
			get{ 
				//如果是黄金海域，额外增加5
				if (IsGoldenSea) {
					return addAllGoldReward + 5;
				}
				return addAllGoldReward; 
			}
			set{ 
				addAllGoldReward = value;
				if (addAllGoldReward < 1) {
					addAllGoldReward = 1;
				}
			}
		}

		//钓鱼收益
		float addFishingGold;
		public float AddFishingGold{
			get{ return addFishingGold; }
			set { 
				addFishingGold = value;
				if (addFishingGold < 0) {
					addFishingGold = 0;
				}
			}
		}
		//鱼体型
		int minAddFishBody;
		public int MinAddFishBody {
			get{ return minAddFishBody; }
			set { 
				minAddFishBody = value;
				if (minAddFishBody < 0) {
					minAddFishBody = 0;
				}
			}
		}
		int maxAddFishBody;
		/// <summary>
		/// A negative maximum falls back to GameConfigs.MaxAddFishBody rather than to 0, unlike the
		/// minimum.
		/// </summary>
		public int MaxAddFishBody {
			get{ return maxAddFishBody; }
			set {
				maxAddFishBody = value;
				if (maxAddFishBody < 0) {
					maxAddFishBody = GameConfigs.MaxAddFishBody;
				}
			}
		}

		//批量鱼掉落数量
		float addFishNumber;
		/// <summary>
		/// Every assignment rebuilds the fish shadows with CreateFishShadow(false).
		/// </summary>
		public float AddFishNumber {
			get{ return addFishNumber; }
			set { 
				addFishNumber = value;
				if (addFishNumber < 0) {
					addFishNumber = 0;
				}
				FishPointManager.instance.CreateFishShadow(false);
			}
		}
		//自动钓鱼cd
		float addAutoFishingSpeed;
		public float AddAutoFishingSpeed {
			get{ return addAutoFishingSpeed; }
			set { 
				addAutoFishingSpeed = value;
				if (addAutoFishingSpeed < 0) {
					addAutoFishingSpeed = 0;
				}
			}
		}
		//自动钓鱼概率
		float addAutoFishingProbability;
		public float AddAutoFishingProbability{
			get{ return addAutoFishingProbability; }
			set { 
				addAutoFishingProbability = value;
				if (addAutoFishingProbability < 0) {
					addAutoFishingProbability = 0;
				}
			}
		}
		//收菜机
		float addOffLineGold;
		public float AddOffLineGold{
			get{ return addOffLineGold; }
			set { 
				addOffLineGold = value; 
				if (addOffLineGold < 0) {
					addOffLineGold = 0;
				}
			}
		}

		//漂流瓶
		//漂流瓶收益
		float addDriftBoxGold;
		public float AddDriftBoxGold{
			get{ return addDriftBoxGold; }
			set { 
				addDriftBoxGold = value; 
				if (addDriftBoxGold < 0) {
					addDriftBoxGold = 0;
				}
			}
		}
		//漂流瓶出现概率
		float addRefreshBoxProbability;
		public float AddRefreshBoxProbability{
			get{ return addRefreshBoxProbability; }
			set { 
				addRefreshBoxProbability = value; 
				if (addRefreshBoxProbability < 0) {
					addRefreshBoxProbability = 0;
				}
			}
		}
		//漂流瓶出现cd
		float addRefreshBoxTime;
		public float AddRefreshBoxTime{
			get{ return addRefreshBoxTime; }
			set { 
				addRefreshBoxTime = value; 
				if (addRefreshBoxTime < 0) {
					addRefreshBoxTime = 0;
				}
			}
		}

		//鱼群时间
		int addShoalOfFishNumber;
		public int AddShoalOfFishNumber{
			get{ return addShoalOfFishNumber; }
			set { 
				addShoalOfFishNumber = value;
			}
		}
		//鱼群cd
		float addRefreshShoalOfFish;
		public float AddRefreshShoalOfFish{
			get{ return addRefreshShoalOfFish; }
			set{ 
				addRefreshShoalOfFish = value; 
				if (addRefreshShoalOfFish < 0) {
					addRefreshShoalOfFish = 0;
				}
			}
		}

		//特殊鱼
		//特殊鱼cd
		float refreshSpecialFishTime;
		public float RefreshSpecialFishTime{
			get{ return refreshSpecialFishTime; }
			set{ 
				refreshSpecialFishTime = value; 
			}
		}
		//特殊鱼出现概率
		float addRefreshSpercialFish;
		public float AddRefreshSpercialFish{
			get{ return addRefreshSpercialFish; }
			set{ 
				addRefreshSpercialFish = value; 
				if (addRefreshSpercialFish < 0) {
					addRefreshSpercialFish = 0;
				}
			}
		}
		//特殊鱼收益概率
		float addSpercialFishProbability;
		public float AddSpercialFishProbability{
			get{ return addSpercialFishProbability; }
			set{ addSpercialFishProbability = value; }
		}
		//特殊鱼收益
		float addSpercialFishPrice;
		public float AddSpercialFishPrice{
			get{ return addSpercialFishPrice; }
			set { 
				addSpercialFishPrice = value; 
				if (addSpercialFishPrice < 0) {
					addSpercialFishPrice = 0;
				}
			}
		}
		//普通攻击
		float addAttack;
		  public float AddAttack {
			get{ return addAttack; }
			set {
				addAttack = value;
				if (addAttack < 0) {
					addAttack = 0;
				}
			}
		}

		//BOSS鱼
		//boss鱼收益
		float addBossFishPrice;
		public float AddBossFishPrice {
			get{ return addBossFishPrice; }
			set { 
				addBossFishPrice = value;
				if (addBossFishPrice < 0) {
					addBossFishPrice = 0;
				}
			}
		}
		//最大离线时间
		int maxOffLineTime;
		public int MaxOffLineTime{
			get{ return maxOffLineTime; }
			set{ maxOffLineTime = value;}
		}
		//秒收金币
		double secondGold;
		public double SecondGold{
			get{ return secondGold; }
			set{ 
				secondGold = value;
				if (secondGold < 0) {
					secondGold = 0;
				}
			}
		}

	/// <summary>
	/// Rebuilt by OnShipLevelUp with the skills opened by each ship level from 1 to the current
	/// level.
	/// </summary>
	public List<SkillDataItem> listSkill = new List<SkillDataItem>();

	#endregion
	#region 方法
	/// <summary>
	/// 初始化玩家数据
	/// </summary>
	public void Init()
	{
		// Setters that check isInit skip their change events until the end of this method.
		isInit = true;
		gold = PlayerPrefsTools.GetDouble ("PlayerInfo_Gold_", 0);
		// Diamond, gold, map and ship max and exp are loaded into fields, so loading logs no currency
		// gains and raises no events.
		diamond = PlayerPrefsTools.GetInt ("PlayerInfo_Diamond_", 0);
		earningBonus = PlayerPrefsTools.GetInt ("EarningBonus", 0);
		maxMapLevel = PlayerPrefsTools.GetInt ("MaxMapLevel_", 1);
		maxShipLevel = PlayerPrefsTools.GetInt ("MaxShipLevel_", 0);
		// The current map and ship levels go through their setters so the level-up handlers run:
		// the maximums are raised, crew opened, skills built and the background set.
		NowMapLevel = PlayerPrefsTools.GetInt ("PlayerInfo_NowMapID_", 1);
		NowShipLevel = PlayerPrefsTools.GetInt ("NowShipLevel_", 1);
		AddFishingGold = PlayerPrefsTools.GetFloat ("PlayerInfo_AddFishingGold_", 0);
		// Assigned to the field directly, so the fish-shadow rebuild in the setter does not run
		// during loading.
		addFishNumber = PlayerPrefsTools.GetFloat ("PlayerInfo_AddFishNumber_", 0);
		AddAutoFishingSpeed = PlayerPrefsTools.GetFloat ("PlayerInfo_AddAutoFishingSpeed_", 0);
		AddAutoFishingProbability = PlayerPrefsTools.GetFloat ("PlayerInfo_AddAutoFishingProbability_", 0);
		AddOffLineGold = PlayerPrefsTools.GetFloat ("PlayerInfo_AddOffLineGold_", 0);
		AddDriftBoxGold = PlayerPrefsTools.GetFloat ("PlayerInfo_AddDriftBoxGold_", 0);
		AddShoalOfFishNumber = PlayerPrefsTools.GetInt ("PlayerInfo_AddShoalOfFishNumber_", 150);
		AddRefreshShoalOfFish = PlayerPrefsTools.GetFloat ("PlayerInfo_AddRefreshShoalOfFish_", 0);
		AddAllGoldReward = PlayerPrefsTools.GetInt ("PlayerInfo_AddAllGoldReward_", 1);
		RefreshSpecialFishTime = PlayerPrefsTools.GetFloat ("PlayerInfo_RefreshSpecialFishTime_", GameConfigs.RefreshSpecialFishTime);
		AddRefreshSpercialFish = PlayerPrefsTools.GetFloat ("PlayerInfo_AddRefreshSpercialFish_", 0);
		AddSpercialFishProbability = PlayerPrefsTools.GetFloat ("PlayerInfo_AddSpercialFishProbability_", 0.5f);
		AddSpercialFishPrice = PlayerPrefsTools.GetFloat ("PlayerInfo_AddSpercialFishPrice_", 0);
		AddAttack = PlayerPrefsTools.GetFloat ("PlayerInfo_AddAttack_", 0);
		AddBossFishPrice = PlayerPrefsTools.GetFloat ("PlayerInfo_AddBossFishPrice_", 0);
		AddRefreshBoxProbability = PlayerPrefsTools.GetFloat ("PlayerInfo_AddRefreshBoxProbability_", 0);
		AddRefreshBoxTime = PlayerPrefsTools.GetFloat ("PlayerInfo_AddRefreshBoxTime_", 0);
		// The body range is stored as "min;max". Example: "2;5" gives 2 and 5. An empty or
		// malformed value does not split into exactly two parts, so the configured defaults are
		// used.
		string[] fishbodys = PlayerPrefsTools.GetString ("PlayerInfo_AddFishBody_",string.Empty).Split (';');
		if (fishbodys != null && fishbodys.Length == 2) {
			MinAddFishBody = int.Parse (fishbodys [0]);
			MaxAddFishBody = int.Parse (fishbodys [1]);
		} else {
			MinAddFishBody = GameConfigs.MinAddFishBody;
			MaxAddFishBody = GameConfigs.MaxAddFishBody;
		}
		MaxOffLineTime = PlayerPrefsTools.GetInt ("PlayerInfo_MaxOffLineTime", GameConfigs.MaxOffLineTime);
	SecondGold = PlayerPrefsTools.GetDouble ("PlayerInfo_SecondGold_", 0);
		NowTaskID = PlayerPrefsTools.GetInt ("NowTaskID_", 1);
		//金币收益倍数
		earningsMultiple = PlayerPrefsTools.GetInt ("EarningsMultiple", 1);
		earningsMultipleTime = PlayerPrefsTools.GetInt ("EarningsMultipleTime", 0);
		// Offline time is subtracted from the remaining multiplier time. Example: 120 seconds
		// saved and 200 offline gives -80, so the time resets to 0 and the multiple to 1 through
		// the setters, which save both. A non-negative remainder is kept only in the field.
		earningsMultipleTime -= GameTools.GetOffLineTime();
		if (earningsMultipleTime < 0) {
			EarningsMultipleTime = 0;
			EarningsMultiple = 1;
		}
		//转生
		nowFishExp = PlayerPrefsTools.GetFloat("NowFishExp", 0);
		fishedExp = PlayerPrefsTools.GetFloat("FishedExp", 0);
		LastEarningBonus = PlayerPrefsTools.GetInt ("LastEarningBonus", 0);
		gameResetCount = PlayerPrefsTools.GetInt ("GameResetCount", 0);
		// Seeds the crew-video countdown that each catch counts down.
		CheckCrewVideoCD ();
		isInit = false;
	}

	/// <summary>
	/// Only raises MaxShipLevel, so lowering the ship level leaves the maximum unchanged.
	/// </summary>
	void OnShipLevelUp()
	{
		if (nowShipLevel > MaxShipLevel) {
			MaxShipLevel = nowShipLevel;
		}
		listSkill.Clear();
		int maxNowSkillID = 0;
		//随着船等级解锁技能
		for (int i = 1; i <= NowShipLevel; i++)
		{
			// Every level from 1 to the current level needs ship data, and empty entries between
			// semicolons are skipped.
			string[] skillIDs = Singletons<DataModuleManger>.Instance.GetDataModule<ShipDataModule>().GetDataByLevel(i).Data.OpenSkillID.Split(';');
			for (int j = 0; j < skillIDs.Length; j++)
			{
				if (!string.IsNullOrEmpty(skillIDs[j]))
				{
					//能开放的技能
					SkillDataItem skillDataItem = Singletons<DataModuleManger>.Instance.GetDataModule<SkillDataModule>().GetDataByID(int.Parse(skillIDs[j]));
					//目前不能开的技能
					listSkill.Add(skillDataItem);
					//绿色内边框,目前激活最大的技能
					if (skillDataItem.Level > 0)
					{
						maxNowSkillID = skillDataItem.Data.SkillID;
					}
				}
			}

		}
		if (!isInit) {
			EventDispatcher.Instance.InvokeTrigger ("OnShipLevelUp", null);
		}
	}
	void OnMapLevelUp()
	{
		// After raising the maximum, crew opened by every map up to the maximum are marked open.
		if (nowMapLevel > maxMapLevel) {
			MaxMapLevel = nowMapLevel;
		}

		//地图上开放的船员
		for (int i = 1; i <= maxMapLevel; i++)
		{
			//船员ID
			int openCrewID = Singletons<DataModuleManger>.Instance.GetDataModule<MapDataModule>().GetDataByLevel(i).Data.OpenCrewID;
			CrewDataItem _crew = Singletons<DataModuleManger>.Instance.GetDataModule<CrewDataModule>().GetDataByID(openCrewID);
			if (_crew != null)
			{
				_crew.IsOpen = true;
			}
		}
		//初始化地图背景颜色
		MapDataItem mapData = Singletons<DataModuleManger>.Instance.GetDataModule<MapDataModule>().GetNowMapData();
		// The background is taken from the current map's data.
		GameManager.instance.BackGroundColorChange(mapData.Data.BGColor, false);
		if (!isInit) {
			EventDispatcher.Instance.InvokeTrigger ("OnMapLevelUp", null);
		}
		if (!isInit) {
			//xal打点
		SDKManager.LogQuest(NowMapLevel,QuestStatus.START,ZALBEDORPoint.MapLevel);
			//Flurry打点
		SDKManager.LogByFlurry(ZALBEDORPoint.MapLevel,NowMapLevel.ToString());
			//Branch打点
			SDKManager.LogByBranch(ZALBEDORPoint.MapLevel,NowMapLevel.ToString());
			if (GameManager.instance.Ship != null) {
				GameManager.instance.Ship.ShowTrailingEffect (true);
			}
		}
		// A boss fish is spawned on each map change after loading, except on map 1.
		if (!isInit && NowMapLevel > 1) {
			FishPointManager.instance.OnCreateBossFish ();
		}
	}
		
	/// <summary>
	/// 游戏重置
	/// </summary>
	public void GameReset()
	{
		//XAL打点
		SDKManager.LogClickZALBEDOR(ZALBEDORPoint.RestartCount);
		//Flurry打点
		SDKManager.LogByFlurry(ZALBEDORPoint.RestartCount);
		//Branch打点
		SDKManager.LogByBranch(ZALBEDORPoint.RestartCount);
	
		// The order matters: the current run's exp is added to FishedExp before the bonus is
		// computed, and only then is NowFishExp zeroed.
		FishPointManager.instance.ClearFishShadow ();
		//已钓的鱼可以获得的星星数量
		FishedExp += NowFishExp;
		//生命值 = 转生经验 * 星星
		// Exp is truncated before scaling. Example: 3.7 exp with 5 stars gives 3 × 5 = 15.
		EarningBonus = (int)FishedExp * FishDataModule.Stars;

		LastEarningBonus = EarningBonus;

		//地图等级回1
		NowFishExp = 0;
		// The ship and map setters save the levels and run their level-up handlers; Gold = 0 fires
		// its change event because loading has finished.
		NowShipLevel = 1;
		NowMapLevel = 1;
		GameResetCount++;
		Gold = 0;

		List<SkillDataItem> listSkillData = Singletons<DataModuleManger>.Instance.GetDataModule<SkillDataModule>().listData;
		for (int i = 0; i < listSkillData.Count; i++)
		{
			// Each skill is reset before fish shadows and the map icons are rebuilt for the fresh
			// run.
			listSkillData[i].OnSkillReset();
		}
		FishPointManager.instance.CreateFishShadow(false);
		//刷新MapView
		Singletons<ViewManager>.Instance.GetView<MainView>().mapView.OnRefreshMapIcon();
		//大地图回到顶点
		Singletons<ViewManager>.Instance.GetView<MainView>().mapView.content.anchoredPosition = new Vector2(0f, 100000f);
	
	}
		
	/// <summary>
	/// 清除内存中保存的玩家数据
	/// </summary>
	public void Clear()
	{
		// Clears the singleton's stored _instance.
		_instance = null;
	}
	#endregion
}
