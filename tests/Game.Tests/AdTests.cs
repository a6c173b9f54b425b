/*
 * Drives a game session with text commands (wait, click, drag) and checks what follows: the tip
 * when no video is ready, the idle interstitial that pays diamonds, the banner, the analytics
 * lines and the main-thread queue. Most checks read the game's printed output, captured by
 * swapping Console.Out around the commands, alongside player state from the singleton and label
 * text found by hierarchy path. Each test disposes its TestGame through using.
 */
using System;
using System.IO;
using org.saturn.zalvenia.game.openapi;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using Zalvenia.Library;

namespace Game.Tests
{
    public class AdTests
    {
        // Runs the commands and returns what the game printed meanwhile.
        static string Printed(TestGame game, params string[] commands)
        {
            return Printed(() =>
            {
                foreach (string command in commands)
                    game.Run(command);
            });
        }

        /// <summary>
        /// Restores the old writer in finally, so a throw inside run does not leave later output
        /// going to this StringWriter; text printed before the throw is then lost.
        /// </summary>
        static string Printed(Action run)
        {
            TextWriter old = Console.Out;
            var printed = new StringWriter();
            Console.SetOut(printed);
            try
            {
                run();
            }
            finally
            {
                Console.SetOut(old);
            }
            return printed.ToString();
        }

        /// <summary>
        /// Read at each use, so every assertion sees the singleton's state after the commands just
        /// run.
        /// </summary>
        static PlayerInfo Player { get { return Singletons<PlayerInfo>.Instance; } }

        [Fact]
        public void NoVideoReadyShowsTipAndPaysNothing()
        {
            // All guides done and away for 10 minutes: the offline reward opens at start.
            using (var game = TestGame.PastGuides(0, () =>
            {
                // With this off, the test expects no reward video to be ready at the click, so the
                // tip text appears and the reward flag stays false.
                ZalveniaGameAdSDK.AutoLoad = false;
                PlayerPrefsTools.SetData("Application_Quit_Time_", (GameTools.GetTime(true) - 600).ToString());
            }))
            {
                game.Run("wait 6");
                game.Run("click OffLineRewardView/Image/btnVideo");
                Assert.Equal("No more viedo, try later please", game.Get<Text>("TipsView/lblText").text);
                Assert.False(SDKManager.isRewardVideo);
                // The extra second shows that the failed video request leaves the offline reward
                // view open.
                game.Run("wait 1");
                Assert.NotNull(game.Get<OffLineRewardView>("OffLineRewardView"));
            }
        }

        [Fact]
        public void IdleInterstitialGivesTwoDiamonds()
        {
            using (var game = new TestGame(() =>
            {
                PlayerPrefsTools.SetData("MaxMapLevel_", 2);
                PlayerPrefsTools.SetData("PlayerInfo_Diamond_", 5);
            }))
            {
                // Diamonds start at 5; nothing is paid in the first 18 seconds, and by 22 seconds
                // the no-input interstitial has paid 2, so both the player and the top label show
                // 7.
                string printed = Printed(game, "wait 18");
                Assert.Equal(5, Player.Diamond);
                printed += Printed(game, "wait 4");
                Assert.Contains("ShowInterstitial_GetRewardSuccessfully_NoInput", printed);
                Assert.Equal(7, Player.Diamond);
                Assert.Equal("7", game.Get<Text>("MainView/GroupTop/GroupDiamond/lblDiamondValue").text);
                Assert.Equal("+2", game.Get<Text>("AddGoldTipRushTime/lblText").text);
                // The timer must sit above the configured value minus 4, the length of the last
                // wait.
                Assert.True(GameManager.instance.InterstitialTime > GameConfigs.InterstitialTime - 4);
            }
        }

        [Fact]
        public void TouchRestartsIdleCountdownAndLowMapsGetNone()
        {
            using (var game = new TestGame(() => PlayerPrefsTools.SetData("MaxMapLevel_", 2)))
            {
                // The drag at 15 seconds restarts the idle wait: 12 seconds after it there is no
                // request, but by 18 seconds after it the MoreTime reward has paid 2 diamonds from
                // 0.
                string printed = Printed(game, "wait 15", "drag 100 600 600 600", "wait 12");
                Assert.DoesNotContain("Show_interstitial_request", printed);
                printed = Printed(game, "wait 6");
                Assert.Contains("ShowInterstitial_GetRewardSuccessfully_MoreTime", printed);
                Assert.Equal(2, Player.Diamond);
            }
            // Without MaxMapLevel_ set, 40 seconds pass with no request and no diamonds.
            using (var game = new TestGame())
            {
                Assert.DoesNotContain("Show_interstitial_request", Printed(game, "wait 40"));
                Assert.Equal(0, Player.Diamond);
            }
        }

        [Fact]
        public void BannerShowsAtTheBottomAfterTwentySeconds()
        {
            using (var game = new TestGame())
            {
                // The banner line must appear between 20 and 23 seconds after start.
                Assert.DoesNotContain("[BannerAd]", Printed(game, "wait 20"));
                Assert.Contains("[BannerAd] shown at the bottom", Printed(game, "wait 3"));
            }
        }

        [Fact]
        public void AnalyticsPrintOneLineEach()
        {
            TestGame game = null;
            // Built inside Printed so the start-up analytics lines are captured too.
            string printed = Printed(() => game = new TestGame());
            using (game)
            {
                printed += Printed(game, "wait 40");
                // Each pattern must match one whole output line, allowing a trailing carriage
                // return; (\d) accepts any single-digit count.
                foreach (string line in new[]
                {
                    @"\[ObdetecSDK\] LogClick\(Gamestart\)",
                    @"\[ObdetecSDK\] LogByFlurry\(Gamestart\)",
                    @"\[ObdetecSDK\] LogByBranch\(Gamestart\)",
                    @"\[ObdetecSDK\] LogMainPageShow\(\)",
                    @"\[ObdetecSDK\] LogByFlurry\(NooperationguideCount, \{NooperationguideCount=(\d)\}\)",
                    @"\[ObdetecSDK\] LogByBranch\(NooperationguideCount, \{NooperationguideCount=(\d)\}\)",
                    @"\[ObdetecSDK\] LogQuestBegin\((\d), MAIN, , NooperationguideCount, 0, 0\)",
                    @"\[ObdetecSDK\] OnBannerRequest\(, False\)",
                    @"\[ObdetecUnitySDKCore\] LogAdvContentShow\(, BANNER\)",
                })
                    Assert.Matches("(?m)^" + line + @"\r?$", printed);
            }
        }

        [Fact]
        public void AdBridgeStartsAndJavaCallbacksRunInLoomUpdate()
        {
            using (var game = new TestGame())
            {
                game.Run("wait 6");
                Assert.Same(Loom.Instance, game.Get<Loom>("Loom"));
                Assert.True(ObdetecAdManager.IsRewardAdReady());
                bool ran = false;
                // The action is only queued here; it runs when the Loom updates during the
                // 0.05-second wait.
                Loom.Instance.ExecuteOnMainThread(() => ran = true);
                Assert.False(ran);
                game.Run("wait 0.05");
                Assert.True(ran);
            }
        }
    }
}
