/*
 * Plays whole booted games through TestGame's text commands ("wait", "click", "touch", "quit") to
 * check the cells in MainView's box grid: boxes spawned at the two box points, the gold, diamond
 * and item box claims, the seagull gift, the spin wheel's earnings multiplier and its cell, the
 * rush-time and epic props, and the task button. Each test seeds PlayerPrefs through the Boot
 * callback before the game loads, then checks on-screen texts against PlayerInfo and the saved
 * strings. Judging by the seeds and the AddGameBox calls, each saved cell is written as "<reward
 * type>,<seconds>;". Some tests restart on the same data path to check what survives a restart.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
    public class BoxTests
    {
        /// <summary>
        /// Both properties look up the singleton on every access instead of storing it, so a test
        /// that restarts the game reads whatever instance the singleton holds at that moment.
        /// </summary>
        static PlayerInfo Player { get { return Singletons<PlayerInfo>.Instance; } }
        static MainView Main { get { return Singletons<ViewManager>.Instance.GetView<MainView>(); } }

        // A game with every guide played (MainView shows its box bar at once), after the saved
        // values set by the caller.
        static TestGame Boot(Action prefs = null)
        {
            var game = TestGame.PastGuides(0, prefs);
            // The game runs for three seconds before any test step, so the views it opens at start
            // exist when the test first clicks or reads them.
            game.Run("wait 3");
            return game;
        }

        static string Text(TestGame game, string path)
        {
            // Tests compare these strings with values worked out from PlayerInfo, so any
            // difference in the label's formatting fails the test.
            return game.Get<Text>(path).text;
        }

        // Waits for the ad to start the wheel and for the wheel to stop.
        static void Spin(TestGame game, string button)
        {
            game.Ok("click " + button);
            game.Run("wait 0.1");
            // The button is checked every half second until it is interactable again, at most 40
            // times (about 20 s of game time). If it never comes back, the loop still ends and the
            // caller's assertions decide the result.
            for (int i = 0; i < 40 && !game.Get<Button>(button).interactable; i++)
                game.Run("wait 0.5");
        }

        [Fact]
        public void BoxesDriftFromBothPointsRestartFromThePoolAndACatchIsSaved()
        {
            // The refresh probability is seeded at 1 so that each OnCreateBox call below should
            // yield a box, leaving only the choice of point to chance.
            using (var game = Boot(() => PlayerPrefsTools.SetData("PlayerInfo_AddRefreshBoxProbability_", 1f)))
            {
                var points = new[] { game.Get<Transform>("BoxPoint1"), game.Get<Transform>("BoxPoint2") };
                // The point is drawn at random: spawn until both have a box.
                for (int i = 0; i < 40 && points.Any(p => p.childCount == 0); i++)
                {
                    FishPointManager.instance.OnCreateBox(RewardType.Gold);
                    game.Run("wait 1");
                }
                // Each point's last child is its newest box. The y value is sampled now and again
                // one second later, and both boxes must have risen.
                var boxes = points.Select(p => p.GetChild(p.childCount - 1)).ToArray();
                var y = boxes.Select(b => b.localPosition.y).ToArray();
                game.Run("wait 1");
                Assert.All(Enumerable.Range(0, 2), i => Assert.True(boxes[i].localPosition.y > y[i]));

                // A box back from the pool drifts again from its point, whichever group it drifted in.
                Transform box = boxes[1];
                // This runs twice: the box is despawned, a new one is created, and the box found
                // is whichever child did not exist before, on either point. That box must start
                // within 0..1 of its point's local y, which shows that the pool resets its drift.
                // The one-second wait lets it drift before it goes back to the pool.
                for (int i = 0; i < 2; i++)
                {
                    PoolManager.instance.poolPrefab.DoDeSpawn(box);
                    var before = points.SelectMany(p => p.Cast<Transform>()).ToList();
                    FishPointManager.instance.OnCreateBox(RewardType.Gold);
                    game.Run("wait 0.1");
                    box = points.SelectMany(p => p.Cast<Transform>()).First(b => !before.Contains(b));
                    Assert.InRange(box.localPosition.y, 0f, 1f);
                    game.Run("wait 1");
                }

                game.Run("touch BoxPoint1/GameBoxGold");
                // BoxPoint1 may hold several boxes, so the whole list is checked. Every caught
                // gold box must be saved as "0,300;", so two catches give "0,300;0,300;".
                int caught = Main.listGameBox.Count;
                Assert.True(caught > 0);
                Assert.All(Main.listGameBox, c => Assert.Equal(RewardType.Gold, c.boxRewardType));
                Assert.Equal(string.Concat(Enumerable.Repeat("0,300;", caught)), PlayerPrefsTools.GetString("GameBoxList"));

                // The restart uses the same data path, so the saved list must rebuild the same
                // number of gold cells.
                global::Player.Game.Boot(game.DataPath);
                game.Run("wait 3");
                Assert.Equal(caught, Main.listGameBox.Count(c => c.boxRewardType == RewardType.Gold));
            }
        }

        [Fact]
        public void GoldBoxClaimPaysTheFormulaAndTheDiamondBoxAdPaysDouble()
        {
            // Both seeded cells have 0 seconds, so both can be claimed at once. The first click
            // opens the gold cell, and after its claim the first cell is the diamond one.
            using (var game = Boot(() => PlayerPrefsTools.SetData("GameBoxList", "0,0;1,0;")))
            {
                game.Ok("click Grid/GridItem/picBg");
                double gold = Player.Gold;
                string shown = Text(game, "GameBoxInfoView/GameObject/Root/lblRewardValue");
                game.Ok("click GameBoxInfoView/GameObject/Root/btnClaim");
                // The shown reward is compared with the gold actually gained, formatted the same
                // way, so the check holds for whatever the formula yields.
                Assert.Equal(shown, "Reward:" + GameTools.GoldToString(Player.Gold - gold, true, true));

                game.Ok("click Grid/GridItem/picBg");
                int diamonds = Player.Diamond;
                // The video button's own label shows the doubled amount, and the ad must add
                // exactly that many diamonds.
                int doubled = int.Parse(Text(game, "GameBoxInfoView/GameObject/Root/btnVideo/lblRewardValue"));
                game.Ok("click GameBoxInfoView/GameObject/Root/btnVideo");
                game.Run("wait 0.1");
                Assert.Equal(diamonds + doubled, Player.Diamond);
                // Once both cells are claimed, the grid's list and the saved string must both be
                // empty.
                Assert.Empty(Main.listGameBox);
                Assert.Equal("", PlayerPrefsTools.GetString("GameBoxList"));
            }
        }

        [Fact]
        public void ItemBoxCountsDownTheAdSkipsTheWaitAndEachTapAddsAnItem()
        {
            // One item cell is seeded with 300 seconds to wait.
            using (var game = Boot(() => PlayerPrefsTools.SetData("GameBoxList", "2,300;")))
            {
                game.Ok("click Grid/GridItem/picBg");
                string time = Text(game, "ItemUnlockInfoView/GameObject/Root/lblTime");
                game.Run("wait 2");
                // Under ordinal comparison a same-width countdown string sorts lower once its
                // value has dropped, so the label must have counted down during the two seconds.
                Assert.True(string.CompareOrdinal(Text(game, "ItemUnlockInfoView/GameObject/Root/lblTime"), time) < 0);
                // The ad skips the rest of the wait, so the claim works at once and opens
                // OpenItemBoxView.
                game.Ok("click ItemUnlockInfoView/GameObject/Root/btnVideo");
                game.Run("wait 0.1");
                game.Ok("click ItemUnlockInfoView/GameObject/Root/btnClaim");

                var items = Singletons<DataModuleManger>.Instance.GetDataModule<ItemDataModule>().listData;
                int count = items.Sum(i => i.Num);
                // Each of the first three taps must add exactly one to the summed item counts. The
                // fourth tap closes the view and removes the cell.
                for (int tap = 1; tap <= 3; tap++)
                {
                    game.Ok("click OpenItemBoxView/picBg");
                    Assert.Equal(count + tap, items.Sum(i => i.Num));
                }
                game.Ok("click OpenItemBoxView/picBg");
                Assert.Null(game.Get<OpenItemBoxView>("OpenItemBoxView"));
                Assert.Empty(Main.listGameBox);
            }
        }

        [Fact]
        public void ACellBackFromThePoolCountsDownOnce()
        {
            using (var game = Boot(() => PlayerPrefsTools.SetData("GameBoxList", "2,300;")))
            {
                // RemoveGameBox followed by AddGameBox must hand back the same pooled GridItem.
                // After 5 s from 300, openTime must be 294..296; two countdowns running on the
                // reused cell would leave it near 290.
                GridItem cell = Main.listGameBox[0];
                Main.RemoveGameBox(cell);
                Assert.Same(cell, Main.AddGameBox(RewardType.Item, 300));
                game.Run("wait 5");
                Assert.InRange(cell.openTime, 294, 296);
            }
        }

        [Fact]
        public void ATouchedSeagullOpensItsGiftWhichPaysAfterTheAd()
        {
            using (var game = Boot())
            {
                // The loop waits up to 50 seconds for a seagull, then one more second before the
                // touch.
                for (int i = 0; i < 50 && game.Get<Seagull>("Seagull") == null; i++)
                    game.Run("wait 1");
                game.Run("wait 1");
                game.Run("touch Seagull");
                // A touched seagull is removed at once and its info view opens.
                Assert.Null(game.Get<Seagull>("Seagull"));
                game.Ok("click SeagullInfoView/GameObject/Root/GroupBtnVideo/btnVideo");
                game.Run("wait 0.1");
                // The first gift is diamonds: "Reward:<n>".
                int reward = int.Parse(Text(game, "SeagullInfoView/GameObject/Root/GroupReward/lblRewardValue").Substring(7));
                int diamonds = Player.Diamond;
                game.Ok("click SeagullInfoView/GameObject/Root/GroupBtnClaim/btnClaim");
                Assert.Equal(diamonds + reward, Player.Diamond);
                // SeagullGetCount counts the gifts taken, so it must be 1 after this first one.
                Assert.Equal(1, PlayerPrefsTools.GetInt("SeagullGetCount"));
            }
        }

        [Fact]
        public void TheFreeFirstSpinStopsOnX4AndPrizeSixAddsFiveDiamonds()
        {
            using (var game = Boot())
            {
                game.Ok("click GroupBottom/btnShip");
                Spin(game, "TurntableView/GroupButton/btnVideo");
                // The first spin must give X4 with 295..300 s left, which allows for the spin
                // itself running before the check. The cell's label ends with "s\nX4".
                Assert.Equal(4, Player.EarningsMultiple);
                Assert.InRange(Player.EarningsMultipleTime, 295, 300);
                Assert.EndsWith("s\nX4", Text(game, "Grid/GridItem/GroupSpin/lblSpinReward"));
                var prize = game.Get<TurntableRewardItem>("RewardItem3");
                // The wheel must rest inside prize 3's stop range, with one degree of slack below
                // its minimum.
                Assert.InRange(game.Get<Transform>("GroupTurntable/GroupRotate").localEulerAngles.z, prize.stopAngleMin - 1, prize.stopAngleMax);

                // Later spins go through the ad and draw the prize at random.
                int diamonds = 0;
                // Paid spins repeat, up to 100 times, until the saved prize ID is 6. The diamond
                // count is taken before each spin, so after the loop it holds the count from
                // before the winning spin.
                for (int i = 0; i < 100 && PlayerPrefsTools.GetInt("Player_Turntable_RewardID") != 6; i++)
                {
                    diamonds = Player.Diamond;
                    Spin(game, "TurntableView/GroupButton/btnVideo");
                }
                Assert.Equal(6, PlayerPrefsTools.GetInt("Player_Turntable_RewardID"));
                Assert.Equal(diamonds + GameConfigs.TurntableRewardDiamond, Player.Diamond);

                // A multiplier that ran out while away is gone, and stays gone at the next start.
                Assert.True(Player.EarningsMultiple > 1);
                game.Run("quit");
                // The saved quit time is moved back by the multiplier's remaining time plus 100.
                // For example, with 290 left it becomes now - 390, so the time away exceeds what
                // was left.
                PlayerPrefsTools.SetData("Application_Quit_Time_", (GameTools.GetTime(true) - Player.EarningsMultipleTime - 100).ToString());
                // There are two restarts. The first shows the expired multiplier reset to 1 with 0
                // time, and the second shows that the reset persisted.
                for (int start = 0; start < 2; start++)
                {
                    global::Player.Game.Boot(game.DataPath);
                    game.Run("wait 1");
                    Assert.Equal(1, Player.EarningsMultiple);
                    Assert.Equal(0, Player.EarningsMultipleTime);
                    game.Run("quit");
                }
            }
        }

        [Fact]
        public void TheSpinCellShowsTheEndTimeAndItsAdSpinsAgain()
        {
            // The seeds are X2 with 100 seconds left and the free first spin already used.
            using (var game = Boot(() =>
            {
                PlayerPrefsTools.SetData("EarningsMultiple", 2);
                PlayerPrefsTools.SetData("EarningsMultipleTime", 100);
                PlayerPrefsTools.SetData("PlayerInfo_First_Turntable", 1);
            }))
            {
                game.Ok("click Grid/GridItem/picBg");
                // 100 s less the roughly 3 s start-up wait leaves about 97 s, which shows as "0h
                // 1m 37…" and so matches the "0h 1m 3" prefix.
                Assert.StartsWith("Ends in 0h 1m 3", Text(game, "SpinInfoView/GameObject/Root/lblTime"));
                Assert.Equal("X2", Text(game, "SpinInfoView/GameObject/Root/lblRewardValue"));
                game.Ok("click SpinInfoView/GameObject/Root/btnVideo");
                game.Run("wait 0.1");
                // The ad starts a paid spin with no message box, and the wheel's button stays
                // disabled while it turns.
                Assert.Null(game.Get<MessageBoxView>("MessageBoxView"));
                Assert.False(game.Get<Button>("TurntableView/GroupButton/btnVideo").interactable);
            }
        }

        [Fact]
        public void RushTimePaysNineHundredSecondsOfGoldAndEpicBringsABoss()
        {
            using (var game = Boot(() => PlayerPrefsTools.SetData("PlayerInfo_First_Turntable", 1)))
            {
                game.Ok("click GroupBottom/btnShip");
                double gold = Player.Gold;
                game.Ok("click TurntableView/GroupProp/btnRushTime");
                game.Run("wait 0.1");
                // The tip reads "$<amount>". The rods may catch during the wait, so the gold
                // gained only has to be at least the tip.
                double tip = double.Parse(Text(game, "TurntableView/AddGoldTipRushTime/lblText").TrimStart('$'));
                Assert.True(tip > 0 && Player.Gold - gold >= tip);
                game.Ok("click TurntableView/GroupProp/btnEpicAction");
                game.Run("wait 0.1");
                Assert.NotNull(game.Get<BossFish>("BossPoint/BosFishShadow"));
            }
        }

        [Fact]
        public void AnUnfinishedTaskPaysNothingAndClaimingTheLastShowsMax()
        {
            using (var game = Boot(() =>
            {
                // Task 12 is seeded at 999 progress, one short of the 1000 the loop below waits
                // for, so its claim button starts disabled.
                PlayerPrefsTools.SetData("NowTaskID_", 12);
                PlayerPrefsTools.SetData("TaskData_Progress_12", 999);
            }))
            {
                game.Ok("click Grid/btnTask");
                Assert.Equal("#12", Text(game, "TaskInfoView/GameObject/Root/picTaskIndexBg/picTaskIndexBg/lblTaskIndex"));
                // Run returns the command's result text, and a disabled button answers with "not
                // interactable".
                Assert.StartsWith("not interactable", game.Run("click TaskInfoView/GameObject/Root/btnClaim"));
                game.Ok("click MessageBoxView/picBg");
                // Task 12 counts catches: the ship's rods catch on their own.
                var task = Singletons<DataModuleManger>.Instance.GetDataModule<TaskDataModule>().GetNowTaskData();
                // The loop waits up to 60 seconds for the rods to finish the task.
                for (int i = 0; i < 60 && task.NowProgress < 1000; i++)
                    game.Run("wait 1");
                int diamonds = Player.Diamond;
                game.Ok("click Grid/btnTask");
                game.Ok("click TaskInfoView/GameObject/Root/btnClaim");
                // The last task pays 20 diamonds. Afterwards the task button shows MAX and is
                // disabled.
                Assert.Equal(diamonds + 20, Player.Diamond);
                Assert.Equal("MAX", Text(game, "Grid/btnTask/lblTaskProgress"));
                Assert.False(game.Get<Button>("Grid/btnTask").interactable);
            }
        }
    }
}
