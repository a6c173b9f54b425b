/*
 * Plays booted games through TestGame commands to check catching: net drags and touches, the rods'
 * timed catches, fish speeds and recycling, shoals, the boss, star cells and the catalogue. Boot
 * fixes the catch price so that gold can be checked against exact sums. Tests time their touches
 * around the auto-fishing rolls, which fall every four seconds from 4 s on. State is read from
 * PlayerInfo through Info and from scene objects by path.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
    public class FishingTests
    {
        static PlayerInfo Info { get { return Singletons<PlayerInfo>.Instance; } }

        // Every guide played and no random part in the catch price (body bonus drawn from 0..0),
        // so a sardine pays 10 and an auto catch 30. Auto-fishing first rolls 4 s in.
        static TestGame Boot(Action prefs = null)
        {
            return TestGame.PastGuides(0, () =>
            {
                PlayerPrefsTools.SetData("PlayerInfo_AddFishBody_", "0;1");
                // The caller's prefs run after the fixed body bonus, so a test can override it.
                if (prefs != null)
                    prefs();
            });
        }

        static string[] Tips()
        {
            // This gathers every gold tip label under Canvas, such as "$10", for Contains checks.
            return Player.Game.Find("Canvas").GetComponentsInChildren<AddGoldTip>().Select(t => t.lblText.text).ToArray();
        }

        static void AssertColor(string hex, Color color)
        {
            Color expected = GameTools.HexToColor(hex);
            // Alpha is ignored, and the summed channel differences only need to stay under 0.01,
            // so float rounding of the hex colour passes. The hex string is the failure message.
            Assert.True(Math.Abs(expected.r - color.r) + Math.Abs(expected.g - color.g) + Math.Abs(expected.b - color.b) < 0.01f, hex);
        }

        [Fact]
        public void TheNetCatchesTheFishItIsDraggedOntoButNotEmptyWaterOrUnderAPopUp()
        {
            using (var game = Boot())
            {
                game.Ok("wait 1.5");
                // A drag across empty water at 1.5 s must catch nothing.
                game.Ok("drag 100 1200 600 1200");
                Assert.Equal(0, Info.FishingNumber);

                // The first fish of the point that holds the fish swimming furthest ahead.
                var fish = Enumerable.Range(1, 4).Select(i => game.Get<Transform>("FishPointManager/FishPoint" + i).GetComponentInChildren<FishShadow>())
                    .Where(f => f != null).OrderBy(f => f.transform.position.y).Last().transform;
                float y = fish.position.y;
                game.Ok("touch " + fish.parent.name + "/FishShadow/Collider");
                Assert.True(Info.FishingNumber >= 1);
                // With a fixed price of 10 per sardine, gold must be exactly 10 times the catches,
                // and the gold label must show the same value.
                Assert.Equal(10d * Info.FishingNumber, Info.Gold);
                Assert.Equal(GameTools.GoldToString(Info.Gold), game.Get<Text>("MainView/GroupGold/lblGoldValue").text);
                Assert.Contains("$10", Tips());
                // A normal fish goes back to its point and swims again.
                Assert.True(fish.gameObject.activeSelf && fish.position.y < y);
                Assert.StartsWith("FishPoint", fish.parent.name);
                var task = Singletons<DataModuleManger>.Instance.GetDataModule<TaskDataModule>().GetNowTaskData();
                Assert.Equal(TaskType.CatchFish, task.TaskType);
                // The current task counts catches, so its progress must equal FishingNumber.
                Assert.Equal(Info.FishingNumber, task.NowProgress);

                int caught = Info.FishingNumber;
                // While the settings pop-up is open, a touch catches nothing. After it closes, the
                // same touch catches.
                game.Ok("click GroupTop/btnSetting");
                game.Ok("touch FishShadow/Collider");
                Assert.Equal(caught, Info.FishingNumber);
                game.Ok("click GameObject/btnClose");
                game.Ok("touch FishShadow/Collider");
                Assert.True(Info.FishingNumber > caught);
                // Tips go back to the pool after a second.
                game.Ok("wait 1.2");
                Assert.DoesNotContain("$10", Tips());
            }
        }

        [Fact]
        public void TheRodsCatchOnTheirTimerWithTipsAboveTheShip()
        {
            // A probability of 1 makes each rod's roll a sure catch.
            using (var game = Boot(() => PlayerPrefsTools.SetData("PlayerInfo_AddAutoFishingProbability_", 1f)))
            {
                // Nothing is caught at 3.9 s. By 4.2 s both rods have caught, giving 2 × 30 = 60
                // gold.
                game.Ok("wait 3.9");
                Assert.Equal(0d, Info.Gold);
                game.Ok("wait 0.3");
                // Two rods, one catch each: 3 x 10.
                Assert.Equal(2, Info.FishingNumber);
                Assert.Equal(60d, Info.Gold);
                Assert.Equal("$60", game.Get<Text>("MainView/GroupGold/lblGoldValue").text);
                var tips = Player.Game.Find("Canvas").GetComponentsInChildren<AddGoldTip>();
                Assert.Equal(new[] { "$30", "$30" }, tips.Select(t => t.lblText.text));
                float rodY = GameTools.WorldToUIPos(GameManager.instance.Ship.listRod[0].position).y;
                // Every tip must sit at or above the first rod's UI height.
                Assert.All(tips, t => Assert.True(t.transform.localPosition.y >= rodY));
            }
        }

        [Fact]
        public void TheSeaKeepsItsFishAtMixedSpeedsAddsSpecialFishAndRecyclesAtTheWall()
        {
            using (var game = Boot())
            {
                // Before any fish reaches the wall, the speeds are the spawn's own draw.
                game.Ok("wait 4");
                var early = game.Fish();
                var y = early.Select(f => f.transform.position.y).ToArray();
                game.Ok("wait 0.1");
                // Speed is the y displacement over the 0.1 s window divided by 0.1. It must match
                // one of the three configured speeds within 0.01, and at least one fish must be
                // slower than 3.5.
                var speeds = early.Select((f, i) => (f.transform.position.y - y[i]) / 0.1f).ToArray();
                Assert.All(speeds, s => Assert.Contains(new[] { GameConfigs.speed_Slow, GameConfigs.speed_Medium, GameConfigs.speed_Fast }, v => Math.Abs(v - s) < 0.01f));
                Assert.Contains(speeds, s => s < 3.5f);

                game.Ok("wait 29");
                var all = game.Fish();
                // By 33 s the sea must hold exactly the formula's fish count.
                Assert.Equal(NumericalFormula.GetAllFishCount(), all.Length);
                // Each has passed the top wall at least once and was sent back in.
                Assert.All(all, f => Assert.InRange(f.transform.position.y, -9.6f, 10.5f));
                // A special fish must be at its own point, and it must be gone 15 seconds later.
                var special = game.Get<FishShadowBase>("SpecialFishPoint/FishShadow");
                Assert.Equal(FishType.Special, special.FishData.FishType);
                game.Ok("wait 15");
                Assert.Empty(game.Get<Transform>("SpecialFishPoint").GetComponentsInChildren<FishShadowBase>());
            }
        }

        [Fact]
        public void AShoalComesAfterElevenIdleSecondsAndItsFishCanBeCaught()
        {
            using (var game = Boot())
            {
                // The shoal must not exist at 10.5 s and must exist at 11.5 s, on one of the shoal
                // points.
                game.Ok("wait 10.5");
                Assert.Null(Player.Game.Find("ShoalOfFish"));
                game.Ok("wait 1");
                var shoal = Player.Game.Find("ShoalOfFish").transform;
                Assert.StartsWith("ShoalOfFishPoint", shoal.parent.name);
                game.Ok("wait 1");
                var fish = shoal.GetComponentsInChildren<FishShadow>();
                // The shoal must hold more than five fish, all of them sardines marked as shoal
                // fish.
                Assert.True(fish.Length > 5);
                Assert.All(fish, f => Assert.True(f.isShoalOfFish && f.FishData.Data.Name == "Sardine"));

                // Clear of the auto-fishing rolls at 12 and 16 s.
                int caught = Info.FishingNumber;
                double gold = Info.Gold;
                game.Ok("touch ShoalOfFish/FishShadow/Collider");
                Assert.True(Info.FishingNumber > caught);
                // Each extra catch from the shoal pays 10.
                Assert.Equal(gold + 10d * (Info.FishingNumber - caught), Info.Gold);
            }
        }

        [Fact]
        public void TheBossComesWithANewMapLosesHpPerTouchAndPaysAtZero()
        {
            // 500 gold is seeded so that the map unlock can be bought.
            using (var game = Boot(() => PlayerPrefsTools.SetData("PlayerInfo_Gold_", 500d)))
            {
                game.Ok("wait 2");
                game.Ok("click GroupBottom/btnMap");
                game.Ok("click GroupMapUnlock/btnMapUnLock");
                var boss = game.Get<BossFish>("BossPoint/BosFishShadow");
                Assert.Equal("Reef Shark", boss.FishData.Data.Name);
                // The boss starts at 40 HP and is expected to lose HP in steps of 10 per touch,
                // shown by a "-10" tip.
                Assert.Equal(40, boss.Hp);
                var background = GameObject.Find("BackGround").GetComponent<SpriteRenderer>();
                game.Ok("wait 1");
                AssertColor("565F69FF", background.color);

                game.Ok("touch BosFishShadow/Collider");
                Assert.True(boss.Hp < 40 && boss.Hp % 10 == 0);
                Assert.Contains("-10", Tips());
                double gold = Info.Gold;
                // The loop touches up to ten times and stops as soon as the boss is hidden.
                for (int i = 0; i < 10 && boss.gameObject.activeSelf; i++)
                    game.Ok("touch BosFishShadow/Collider");
                Assert.False(boss.gameObject.activeSelf);
                // 500 for the shark; sardines crossed on the way pay 25 each.
                Assert.True(Info.Gold - gold >= 500d && (Info.Gold - gold) % 25 == 0);
                // When the boss dies, time slows to 0.1. Two waited seconds later it is back to 1,
                // and the background has changed colour.
                Assert.Equal(0.1f, Time.timeScale);
                Assert.NotNull(game.Get<FishAnimation>("BossPoint/FishAni003"));
                game.Ok("wait 2");
                Assert.Equal(1f, Time.timeScale);
                AssertColor("17A589FF", background.color);
            }
        }

        [Fact]
        public void AFirstCatchAddsAStarCellWhoseClaimAddsTheStars()
        {
            using (var game = Boot())
            {
                game.Ok("wait 1.5");
                game.Ok("touch FishShadow/Collider");
                game.Ok("touch FishShadow/Collider");
                // One cell for the sardine, however often it is caught; no stars before the claim.
                var cells = game.Get<Transform>("MainView/GroupBox/Grid").GetComponentsInChildren<GridItem>();
                // Two catches of one sardine give a single cell, and no stars are added before the
                // claim.
                Assert.Single(cells);
                Assert.Equal(0, FishDataModule.Stars);

                // Not claimed before the game ended: the next start's first catch brings it again.
                Player.Game.Boot(game.DataPath);
                game.Ok("wait 1.5");
                game.Ok("touch FishShadow/Collider");
                cells = game.Get<Transform>("MainView/GroupBox/Grid").GetComponentsInChildren<GridItem>();
                Assert.Single(cells);

                game.Ok("click GridItem/picBg");
                Assert.Equal("Sardine", game.Get<Text>("GetFishStarView/GameObject/Root/lblName").text);
                Assert.Equal("+1", game.Get<Text>("GetFishStarView/GameObject/Root/picStar/lblStarNum").text);
                // The claim adds one star in memory and in PlayerPrefs, opens no message box and
                // hides the cell. One second later the star counter shows 1.
                game.Ok("click GetFishStarView/GameObject/Root/btnClaim");
                Assert.Equal(1, FishDataModule.Stars);
                Assert.Equal(1, PlayerPrefs.GetInt("FishData_Stars"));
                Assert.Null(Player.Game.Find("MessageBoxView"));
                Assert.False(cells[0].gameObject.activeSelf);
                game.Ok("wait 1");
                Assert.Equal("1", game.Get<Text>("MainView/GroupFishStarAni/lblFishStarNum").text);

                // Claimed: a later start's catch brings no cell.
                Player.Game.Boot(game.DataPath);
                game.Ok("wait 1.5");
                game.Ok("touch FishShadow/Collider");
                Assert.Empty(game.Get<Transform>("MainView/GroupBox/Grid").GetComponentsInChildren<GridItem>());
            }
        }

        [Fact]
        public void TheCatalogueListsNormalAndBossFishHidingUncaughtOnes()
        {
            using (var game = Boot(() =>
            {
                // Fish IDs 1 and 6 are marked as caught. The lists show them as the sardine first
                // in the normal list and the reef shark second in the epic one, and every other
                // entry stays hidden as "??????".
                PlayerPrefsTools.SetData("FishData_IsFishing_1", true);
                PlayerPrefsTools.SetData("FishData_IsFishing_6", true);
            }))
            {
                game.Ok("wait 1");
                game.Ok("click GroupBottom/btnMap");
                game.Ok("click GroupFishingExp/btnFishing");
                Func<string[]> names = () => game.Get<Transform>("FishStarView/Root/GameObject/GroupList/ScrollView/Viewport/Content")
                    .GetComponentsInChildren<ListFishItem>().Select(r => r.transform.Find("lblName").GetComponent<Text>().text).ToArray();
                Assert.Equal(new[] { "Sardine", "??????", "??????", "??????", "??????", "??????" }, names());
                game.Ok("click GroupButton/btnEplc");
                Assert.Equal(new[] { "??????", "Reef Shark", "??????", "??????", "??????", "??????" }, names());
                // Tapping the mask closes the catalogue.
                game.Ok("click FishStarView/picMask");
                Assert.Null(Player.Game.Find("FishStarView"));
            }
        }
    }
}
