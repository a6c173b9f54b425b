/*
 * Tests upgrades and unlocks through the UI: each test boots a TestGame past the guides with gold,
 * diamonds and other values saved before boot, waits for the game scene, clicks buttons and checks
 * PlayerInfo, the data modules and the labels. Boot wraps TestGame.PastGuides so all saved values
 * are in place before the game loads. FastRods and FishHundred make catches come fast, so tests
 * that need 100 catches stay within a bounded wait. A click on a disabled button returns text
 * starting with "not interactable", which tests use to show an action was refused.
 */
using System;
using System.Globalization;
using Xunit;
using UnityEngine;
using UnityEngine.UI;

namespace Game.Tests
{
    public class UpgradeTests
    {
        /// <summary>
        /// Shortcut to the player state singleton that the checks read.
        /// </summary>
        static PlayerInfo P { get { return Singletons<PlayerInfo>.Instance; } }

        static T Module<T>() where T : DataModuleBase, new()
        {
            // The loaded module of type T, taken from the module manager.
            return Singletons<DataModuleManger>.Instance.GetDataModule<T>();
        }

        // A game whose guides have played (all but the one named), with the given saved gold and
        // diamonds and the caller's own saved values; the caller then waits for the game scene.
        static TestGame Boot(double gold, int diamond, int guideLeft = 0, Action prefs = null)
        {
            // PastGuides writes the guide flags first, then this callback adds gold, diamonds and
            // the caller's values, all before boot.
            return TestGame.PastGuides(guideLeft, () =>
            {
                // Gold is saved as a double and diamonds as an int.
                PlayerPrefsTools.SetData("PlayerInfo_Gold_", gold);
                PlayerPrefsTools.SetData("PlayerInfo_Diamond_", diamond);
                if (prefs != null)
                    prefs();
            });
        }

        // Saved rods that catch on every roll, every other frame (30 catches a second).
        static void FastRods()
        {
            PlayerPrefsTools.SetData("PlayerInfo_AddAutoFishingSpeed_", 200f);
            PlayerPrefsTools.SetData("PlayerInfo_AddAutoFishingProbability_", 1f);
        }

        // Runs the game with FastRods until 100 catches are made (or 15 s have gone).
        static void FishHundred(TestGame game)
        {
            // At most 150 waits of 0.1 s, stopping as soon as FishingNumber reaches 100.
            for (int i = 0; i < 150 && P.FishingNumber < 100; i++)
                game.Run("wait 0.1");
        }

        [Fact]
        public void GoldChangeUpdatesHud()
        {
            // With 650 gold, after three seconds the quick level-up counts 4 possible upgrades.
            using (var game = Boot(650, 0))
            {
                game.Run("wait 3");
                double gold = P.Gold;
                Assert.NotNull(game.Get<Transform>("GroupBottom/btnMap/picTitle"));
                Assert.Equal("4", game.Get<Text>("lblLevelUpCount").text);
                // Ok also checks that the click printed nothing.
                game.Ok("click picLevelUpIcon");

                // The first quick level-up is the ship, at 300.
                Assert.Equal(gold - 300, P.Gold);
                Assert.Equal(GameTools.GoldToString(gold - 300), game.Get<Text>("GroupGold/lblGoldValue").text);
                // The slider shows gold over 500, the next map's price (checked at 644), to three
                // decimals.
                Assert.Equal((float)(gold - 300) / 500f, game.Get<Slider>("GroupTop/Slider").value, 3);
                // After the spend the map button's title marker is gone.
                Assert.Null(game.Get<Transform>("GroupBottom/btnMap/picTitle"));
                Assert.Equal("3", game.Get<Text>("lblLevelUpCount").text);
            }
        }

        [Fact]
        public void ShipUpgradeSwapsShipZoomsAndReachesMax()
        {
            using (var game = Boot(10000, 0))
            {
                game.Run("wait 3");
                // Opens the upgrade view holding the ship button.
                game.Run("click GroupLevelUp/btnSkill");
                double gold = P.Gold;
                game.Run("click btnShipLevelUp");
                Assert.Equal(2, P.NowShipLevel);
                // Ship level 2 costs 300.
                Assert.Equal(gold - 300, P.Gold);
                Assert.Equal(LanguageManager.ToString(1082).Replace("XXX", "2"), game.Get<Text>("btnShipLevelUp/lblLevel").text);
                // The next level is priced at $3000.
                Assert.Equal("$3000", game.Get<Text>("btnShipLevelUp/lblPrice").text);
                // The ship swap and the camera zoom to size 9 happen during the two-second wait.
                game.Run("wait 2");
                Assert.NotNull(game.Get<GameShip>("ShipParent/Ship02"));
                Assert.Equal(9f, Camera.main.orthographicSize);

                // 10000 less 300 still covers $3000; level 3 is the top, so the button shows Max
                // and refuses more clicks.
                game.Run("click btnShipLevelUp");
                Assert.Equal(3, P.NowShipLevel);
                Assert.NotNull(game.Get<Transform>("btnShipLevelUp/lblMax"));
                Assert.StartsWith("not interactable", game.Run("click btnShipLevelUp"));
            }
        }

        [Fact]
        public void SkillUpgradeRaisesItsBonus()
        {
            // On a device whose decimal separator is a comma.
            var comma = (CultureInfo)CultureInfo.InvariantCulture.Clone();
            comma.NumberFormat.NumberDecimalSeparator = ",";
            comma.NumberFormat.NumberGroupSeparator = ".";
            // Set before the boot, so the game formats and parses under the comma culture from the
            // start.
            CultureInfo.CurrentCulture = comma;
            try
            {
                using (var game = Boot(1000, 0))
                {
                    game.Run("wait 3");
                    game.Run("click GroupLevelUp/btnSkill");
                    double gold = P.Gold;
                    game.Run("click ScrollView/Viewport/Content/ListItem/btnLevelUp");
                    Assert.Equal(1, P.listSkill[0].Level);
                    // Skill level 1 gives a bonus of 0.1, compared to four decimals.
                    Assert.Equal(0.1f, P.AddFishingGold, 4);
                    // Skill level 1 costs 50.
                    Assert.Equal(gold - 50, P.Gold);
                    Assert.Equal("L1", game.Get<Text>("Content/ListItem/lblLevel").text);
                    // The next price, 200, is shown with a $ sign and no separator.
                    Assert.Equal("$200", game.Get<Text>("Content/ListItem/btnLevelUp/lblPrice").text);
                    Assert.Equal(P.listSkill[0].GetDes, game.Get<Text>("Content/ListItem/lblDes").text);
                }
            }
            finally
            {
                // Restored in finally so later tests don't run under the comma culture.
                CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
            }
        }

        [Fact]
        public void QuickLevelUpTakesShipThenSkill()
        {
            // 400 gold covers the ship at 300 and then the skill at 50: 350 in all.
            using (var game = Boot(400, 0))
            {
                game.Run("wait 3");
                double gold = P.Gold;
                // The icon's sprite names the next upgrade: the ship first, then Skill001.
                Assert.Equal("UI_ship_lvlup", game.Get<Image>("picLevelUpIcon").sprite.name);
                game.Run("click picLevelUpIcon");
                Assert.Equal(2, P.NowShipLevel);
                Assert.Equal("Skill001", game.Get<Image>("picLevelUpIcon").sprite.name);

                game.Run("click picLevelUpIcon");
                Assert.Equal(1, P.listSkill[0].Level);
                Assert.Equal(gold - 350, P.Gold);
                // The tip shows the levelled skill's description.
                Assert.Equal(P.listSkill[0].GetDes, game.Get<Text>("LevelUpTip/lblText").text);
            }
        }

        [Fact]
        public void CatchesUnlockFirstCrewAndDiamondsTheNext()
        {
            // Guide 5 is left unplayed, map 2 is reached and the rods are fast.
            using (var game = Boot(0, 20, 5, () =>
            {
                PlayerPrefsTools.SetData("MaxMapLevel_", 2);
                FastRods();
            }))
            {
                FishHundred(game);
                game.Run("wait 1.5");
                var crews = Module<CrewDataModule>().listData;
                Assert.True(crews[0].IsUnLock);
                // A click on the guide mask leads to the info view of the first crew, Crew001.
                game.Run("click NewUserGuideView/btnMask");
                game.Run("wait 1");
                Assert.Equal("Crew001", game.Get<Image>("CrewInfoView/GroupIcon/picIconMask/picIcon").sprite.name);
                game.Run("click btnOk");
                game.Run("wait 1");

                game.Run("click btnAddCrew");
                // The second crew costs 5 diamonds: 20 down to 15.
                game.Run("click btnUnLockCrew");
                Assert.True(crews[1].IsUnLock);
                Assert.Equal("15", game.Get<Text>("lblDiamondValue").text);
                // The grid has 3 children after the two unlocks.
                Assert.Equal(3, game.Get<Transform>("GroupCrew/Grid").childCount);
            }

            // On the last map, the last crew is unlocked once.
            using (var game = Boot(0, 500, 0, () =>
            {
                PlayerPrefsTools.SetData("MaxMapLevel_", 6);
                // Crews 1 to 5 are saved unlocked, so the sixth in the list (index 5) is the one
                // left.
                for (int id = 1; id <= 5; id++)
                    PlayerPrefsTools.SetData("CrewData_UnLock_" + id, true);
            }))
            {
                game.Run("wait 3");
                game.Run("click btnAddCrew");
                var last = Module<CrewDataModule>().listData[5];
                // The price is read before unlocking, to check the diamonds spent afterwards.
                int price = last.LevelUpSpend;
                game.Run("click btnUnLockCrew");
                Assert.True(last.IsUnLock);
                Assert.StartsWith("not interactable", game.Run("click btnUnLockCrew"));
                Assert.Equal(500 - price, P.Diamond);
                // The grid has 7 children once all six crews are unlocked.
                Assert.Equal(7, game.Get<Transform>("GroupCrew/Grid").childCount);
            }
        }

        [Fact]
        public void CrewLevelsUpForDiamondsFromCellAndList()
        {
            // Crew 1 unlocked and 100 diamonds.
            using (var game = Boot(0, 100, 0, () => PlayerPrefsTools.SetData("CrewData_UnLock_1", true)))
            {
                game.Run("wait 3");
                game.Run("click GroupCrew/Grid/GridItem/picBg");
                game.Run("click CrewInfoView/GameObject/Root/picBg/btnLevelUp");
                Assert.Equal("L1", game.Get<Text>("CrewInfoView/GroupIcon/lblLevel").text);
                // The next level costs 10.
                Assert.Equal("10", game.Get<Text>("CrewInfoView/GameObject/Root/picBg/btnLevelUp/lblPrice").text);
                game.Run("click btnOk");
                game.Run("wait 1");

                game.Run("click btnAddCrew");
                game.Run("click ListItem/btnLevelUp");
                Assert.Equal("L2", game.Get<Text>("Content/ListItem/lblLevel").text);
                // 100 to 85 is 15 over two levels: 5 for the first, 10 for the second.
                Assert.Equal(85, P.Diamond);
                // The bonus after crew level 2 is 0.2.
                Assert.Equal(0.2f, P.AddFishingGold, 4);
            }
        }

        [Fact]
        public void HundredCatchesOfferCrewLevelByVideo()
        {
            // No gold or diamonds, so after 100 catches only the video offer is open.
            using (var game = Boot(0, 0, 0, () =>
            {
                PlayerPrefsTools.SetData("CrewData_UnLock_1", true);
                FastRods();
            }))
            {
                FishHundred(game);
                game.Run("click btnAddCrew");
                Transform row = game.Get<Transform>("Content/ListItem");
                // The level-up button is hidden while the video offer shows.
                Assert.False(row.Find("btnLevelUp").gameObject.activeSelf);
                game.Run("click Content/ListItem/btnVideo");
                game.Run("wait 1");
                Assert.Equal(1, Module<CrewDataModule>().listData[0].Level);
                // The video flag is cleared once the reward is given, and the row swaps back to
                // the level-up button.
                Assert.False(PlayerInfo.IsCrewVideo);
                Assert.False(row.Find("btnVideo").gameObject.activeSelf);
                Assert.True(row.Find("btnLevelUp").gameObject.activeSelf);
            }
        }

        [Fact]
        public void ItemLevelsUpAndEquips()
        {
            using (var game = Boot(0, 100, 0, () =>
            {
                // Three copies of item 1, unlocked, and 100 diamonds.
                PlayerPrefsTools.SetData("ItemData_Num_1", 3);
                PlayerPrefsTools.SetData("ItemData_Unlock_1", true);
            }))
            {
                game.Run("wait 3");
                game.Run("click GroupBottom/btnSkill");
                game.Run("click GroupButton/btnItem");
                game.Run("click ItemGroup/Items/picBg");
                game.Run("click GroupItemInfo/btnLevelUp");
                var item = Module<ItemDataModule>().listData[0];
                // One level-up takes the item from 1 to 2, using 2 copies (3 to 1) and 5 diamonds.
                Assert.Equal(2, item.Level);
                Assert.Equal(1, item.Num);
                Assert.Equal(95, P.Diamond);

                game.Run("click GroupItemInfo/btnEquip");
                Assert.True(item.IsEquip);
                // The equipped item adds a bonus of 0.1.
                Assert.Equal(0.1f, P.AddFishingGold, 4);
                Assert.NotNull(game.Get<Items>("EquipItemGroup/Items"));
                Assert.Equal("Item001", game.Get<Image>("GroupEquipItem/ItemIcon0/picIconBg/picIconMask/picIcon").sprite.name);
            }
        }

        [Fact]
        public void NextMapUnlocksForGold()
        {
            using (var game = Boot(650, 0))
            {
                game.Run("wait 3");
                // The sea colour is kept so a change on the new map can be checked.
                Color sea = GameObject.Find("BackGround").GetComponent<SpriteRenderer>().color;
                game.Run("click GroupBottom/btnMap");
                game.Run("wait 1");
                double gold = P.Gold;
                game.Run("click MapIcon2/Root/btnIcon");
                Assert.Equal(2, P.NowMapLevel);
                // Map 2 costs 500.
                Assert.Equal(gold - 500, P.Gold);
                game.Run("wait 1");
                // Text 1002 is the name shown for map 2.
                Assert.Equal(LanguageManager.ToString(1002), game.Get<Text>("GroupTop/lblMapName").text);
                Assert.NotEqual(sea, GameObject.Find("BackGround").GetComponent<SpriteRenderer>().color);
                // Map 2 opens crew index 1.
                Assert.True(Module<CrewDataModule>().listData[1].IsOpen);
                Assert.NotNull(game.Get<BossFish>("BossPoint/BosFishShadow"));
                var fishes = game.Fish();
                Assert.NotEmpty(fishes);
                foreach (var fish in fishes)
                    Assert.Equal(2, fish.FishData.Data.Level);
            }
        }

        [Fact]
        public void ResetTurnsExpIntoBonusAndKeepsCrew()
        {
            // Ship 2, map 2, skill 1 with its bonus, 3.7 exp, 5 stars and one crew unlocked before
            // the reset.
            using (var game = Boot(1000, 0, 0, () =>
            {
                PlayerPrefsTools.SetData("NowShipLevel_", 2);
                PlayerPrefsTools.SetData("PlayerInfo_NowMapID_", 2);
                PlayerPrefsTools.SetData("SkillData_Level_1", 1);
                PlayerPrefsTools.SetData("PlayerInfo_AddFishingGold_", 0.1f);
                PlayerPrefsTools.SetData("NowFishExp", 3.7f);
                PlayerPrefsTools.SetData("FishData_Stars", 5);
                PlayerPrefsTools.SetData("CrewData_UnLock_1", true);
            }))
            {
                game.Run("wait 3");
                game.Run("click GroupBottom/btnMap");
                game.Run("click GroupFishingExp/btnReset");
                game.Run("click GroupReset/btnReset");

                // The reset leaves an earning bonus of 15, shown as 15%.
                Assert.Equal(15, P.EarningBonus);
                Assert.Equal("15%", game.Get<Text>("GroupReset/Formula/lblEarningBanus").text);
                Assert.Equal(1, P.NowShipLevel);
                Assert.Equal(1, P.NowMapLevel);
                // Gold, ship, map and skill go back to their start values, while the unlocked crew
                // stays.
                Assert.Equal(0, P.Gold);
                Assert.Equal(0, P.listSkill[0].Level);
                Assert.True(Module<CrewDataModule>().listData[0].IsUnLock);

                // The next start reads the reset count back: the reset prompt needs 100 stars' worth.
                Player.Game.Boot(game.DataPath);
                game.Run("wait 1");
                Assert.Equal(1, P.GameResetCount);
                // The max ship level stays at 2, the level before the reset.
                Assert.Equal(2, P.MaxShipLevel);
                Assert.Equal(100, NumericalFormula.GetShowGameResetEffectEarning());
            }
        }

        [Fact]
        public void TooLittleMoneyChangesNothing()
        {
            // 40 gold is below the skill's 50, the ship's 300 and the map's 500.
            using (var game = Boot(40, 0))
            {
                game.Run("wait 3");
                game.Run("click GroupBottom/btnMap");
                double gold = P.Gold;
                // Clicking map 2 without enough gold keeps map 1 and the gold unchanged.
                game.Run("click MapIcon2/Root/btnIcon");
                Assert.Equal(1, P.NowMapLevel);
                Assert.Equal(gold, P.Gold);

                game.Run("click GroupBottom/btnSkill");
                Assert.StartsWith("not interactable", game.Run("click btnShipLevelUp"));
                Assert.StartsWith("not interactable", game.Run("click Content/ListItem/btnLevelUp"));
                game.Run("click GroupButton/btnCrew");
                // With no diamonds the crew unlock is refused too.
                Assert.StartsWith("not interactable", game.Run("click btnUnLockCrew"));
            }
        }
    }
}
