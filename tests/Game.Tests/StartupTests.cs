/*
 * Each test boots the game in a fresh data folder through a TestGame, drives it with text commands
 * (wait, click, pause, resume, quit, slide) and checks saved prefs, singletons and scene objects.
 * Restart writes prefs and boots again in the same folder, so one test can act out several
 * launches that share saved state. Guides builds the pairs that mark the first guides as played,
 * so a test can start past them. The per-test game is disposed after each test, which deletes its
 * folder.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Security.Cryptography;
using GameCenter.Splash;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using Zalvenia.Library;

namespace Game.Tests
{
    public class StartupTests : IDisposable
    {
        /// <summary>
        /// xUnit makes a new instance for each test, so every test gets its own folder; the
        /// constructor's boot is a first launch with no saved values written.
        /// </summary>
        readonly TestGame game = new TestGame();

        /// <summary>
        /// xUnit calls this after each test, which removes the test's data folder.
        /// </summary>
        public void Dispose() { game.Dispose(); }

        // Saves the key/value pairs as the game does and starts the game again in the same folder.
        void Restart(params object[] keyValues)
        {
            // Pairs are read two at a time: the even index holds the key and the next index its
            // value.
            for (int i = 0; i < keyValues.Length; i += 2)
            {
                string key = (string)keyValues[i];
                object v = keyValues[i + 1];
                // The value's runtime type picks the setter: int and float use their own, and
                // anything else is cast to string, so doubles such as gold are passed as strings
                // ("5000").
                if (v is int) PlayerPrefs.SetInt(key, (int)v);
                else if (v is float) PlayerPrefs.SetFloat(key, (float)v);
                else PlayerPrefs.SetString(key, (string)v);
            }
            // Booting with the same folder makes the new launch read what was just saved; with no
            // pairs this is a plain relaunch.
            Player.Game.Boot(game.DataPath);
        }

        // Guides 1..upTo marked as played, then the given pairs.
        static object[] Guides(int upTo, params object[] more)
        {
            // Guides(3, "x", 1) yields GruideItem1, 1, GruideItem2, 1, GruideItem3, 1, "x", 1.
            var list = new List<object>();
            for (int id = 1; id <= upTo; id++)
                list.AddRange(new object[] { "GruideItem" + id, 1 });
            list.AddRange(more);
            return list.ToArray();
        }

        /// <summary>
        /// The current time from GetTime(true) minus the given seconds, as a string, for saved quit
        /// times; Ago(7200) stands for two hours away.
        /// </summary>
        static string Ago(long seconds) { return (GameTools.GetTime(true) - seconds).ToString(); }

        /// <summary>
        /// Find gives null for a path not in the scene, so this tells whether a view is present.
        /// </summary>
        static bool Shown(string path) { return Player.Game.Find(path) != null; }

        static PlayerInfo Info { get { return Singletons<PlayerInfo>.Instance; } }

        [Fact]
        public void SplashShowsTheCloudImageThenTheGameAndKeepsTheDailyCap()
        {
            Assert.NotNull(GameManager.instance); // no cloud values: straight to the game
            string png = Path.Combine(game.DataPath, "ad.png");
            File.WriteAllBytes(png, Convert.FromBase64String("iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAYAAAAfFcSJAAAADUlEQVR42mNkYPhfDwAChwGA60e6kgAAAABJRU5ErkJggg=="));
            // Upper-case hex MD5 of the file with the dashes removed, joined to the address after
            // "&".
            string md5 = BitConverter.ToString(MD5.HashData(File.ReadAllBytes(png))).Replace("-", "");
            // A first-install time two days back, written in Unix milliseconds.
            File.WriteAllText(Path.Combine(game.DataPath, "first_install_time.txt"), DateTimeOffset.UtcNow.AddDays(-2).ToUnixTimeMilliseconds().ToString());
            // The first launch with the values downloads the image and shows nothing yet.
            Restart("BGPbFy", 1, "UPYiRXX", 1, "AaBqUlG", 3, "CG9LCNz", "file://" + png + "&" + md5,
                "AHrFuup", "https://example.com/ad", "MaUZDJ0", "com.other.game", "qPeOODE", 0, "xPwhGMC", 3);
            game.Run("wait 0.1");
            Assert.False(Shown("Splash Canvas"));
            // The second launch has the downloaded image and shows the splash.
            Restart();
            game.Run("wait 0.1");
            Assert.Equal("splash", game.Get<RawImage>("Splash Canvas/SplashImage").texture.name);
            // At the show the countdown starts at 3, and the show count and date are saved.
            Assert.Equal("3", game.Get<Text>("SkipButton/Countdown").text);
            Assert.Equal(1, PlayerPrefs.GetInt("splash_show_times"));
            // The saved date is parsed with the invariant culture and compared by day only, so the
            // hour of the show does not matter.
            Assert.Equal(DateTime.Now.Date, DateTime.Parse(PlayerPrefs.GetString("splash_last_show_time"), CultureInfo.InvariantCulture).Date);
            // Once the three-second countdown ends, the splash gives way to the main view.
            game.Run("wait 3");
            Assert.True(Shown("Canvas/MainView"));
            // The skip button and a click on the image (which opens the link) leave at once.
            foreach (string button in new[] { "SkipButton", "SplashImage" })
            {
                // Each pass is another show on the same day, so after the loop the count is 3 (the
                // show at the second launch plus two here).
                Restart();
                game.Run("wait 0.1");
                game.Run("click " + button);
                game.Run("wait 0.1");
                Assert.True(Shown("Canvas/MainView"));
            }
            // The image click stores a click time under a key built from the package name.
            Assert.True(PlayerPrefs.HasKey("gc_click_time_" + SplashHelper.GetPackageName() + "_2"));
            // Three shows today: the cap holds.
            Restart();
            Assert.False(Shown("Splash Canvas"));
            // The fourth launch shows nothing and leaves the count at the 3 already reached.
            Assert.Equal(3, PlayerPrefs.GetInt("splash_show_times"));
        }

        [Fact]
        public void ClockTicksEachSecondAndRunsDownTheCountdowns()
        {
            // A multiplier of 3 with 3 seconds left, so four ticks are enough to run it out.
            Restart("EarningsMultiple", 3, "EarningsMultipleTime", 3, "MaxMapLevel_", 2);
            game.Run("wait 0.1");
            int ticks = 0;
            // The listener is added after the first 0.1 s, so only ticks during the four-second
            // wait are counted.
            EventDispatcher.Instance.AddListenerTrigger("GameTimer", v => ticks++);
            game.Run("wait 4");
            Assert.Equal(4, ticks);
            // After expiry the time is 0 and the multiplier is back to 1.
            Assert.Equal(0, Info.EarningsMultipleTime);
            Assert.Equal(1, Info.EarningsMultiple);
            // The interstitial countdown starts from its config value and loses one per tick: four
            // ticks, four less.
            Assert.Equal(GameConfigs.InterstitialTime - 4, GameManager.instance.InterstitialTime);
        }

        [Fact]
        public void PauseAndQuitSaveWhatTheNextStartReadsBack()
        {
            // Gold goes in as a string because Restart only writes ints, floats and strings; the
            // quit time ten minutes back brings up the offline reward view at start.
            Restart(Guides(10, "PlayerInfo_Gold_", "5000", "PlayerInfo_Diamond_", 7, "PlayerInfo_NowMapID_", 2, "NowShipLevel_", 2,
                "PlayerInfo_AddFishingGold_", 0.5f, "GameBoxList", "1,0;", "Application_Quit_Time_", Ago(600)));
            game.Run("wait 0.5");
            // Saved as loaded, so a run that ends without pause or quit keeps it.
            Assert.Equal(2, PlayerPrefs.GetInt("NowShipLevel_"));
            // Closing the view takes the plain reward, so gold ends up above the saved 5000.
            game.Run("click OffLineRewardView/btnClose");
            double gold = Info.Gold;
            Assert.True(gold > 5000);
            game.Run("pause");
            // Pause writes gold as the double's ToString, which is what the next start parses.
            Assert.Equal(gold.ToString(), PlayerPrefs.GetString("PlayerInfo_Gold_"));
            Assert.Equal(2, PlayerPrefs.GetInt("NowShipLevel_"));
            // The quit time saved by pause must lie within the last second before now.
            Assert.InRange(long.Parse(PlayerPrefs.GetString("Application_Quit_Time_")), GameTools.GetTime(true) - 1, GameTools.GetTime(true));
            game.Run("resume");
            game.Run("quit");
            // Started again at once: all is back, and no offline reward (under 60 s away).
            Restart();
            game.Run("wait 0.1");
            // The range leaves room for gold earned by fishing during the short wait.
            Assert.InRange(Info.Gold, gold, gold + 500);
            Assert.Equal(7, Info.Diamond);
            Assert.Equal(2, Info.NowMapLevel);
            Assert.Equal(2, Info.NowShipLevel);
            Assert.Equal(0.5f, Info.AddFishingGold);
            // The saved box list "1,0;" comes back as a diamond box in the main view's first box
            // slot.
            Assert.Equal(RewardType.Diamond, Singletons<ViewManager>.Instance.GetView<MainView>().listGameBox[0].boxRewardType);
            Assert.False(Shown("OffLineRewardView"));
        }

        [Fact]
        public void OfflineRewardPaysFiveTimesByVideoAtStartAndOnceOnResume()
        {
            // Two hours away count as the one-hour cap; "1;1" fixes the random size bonus.
            Restart(Guides(10, "PlayerInfo_Gold_", "1000", "PlayerInfo_AddFishBody_", "1;1", "Application_Quit_Time_", Ago(7200),
                "CrewData_UnLock_1", 1, "PlayerInfo_Diamond_", 100));
            game.Run("wait 0.5");
            // The expected reward for 3600 seconds, the cap, taken from the formula class.
            double reward = NumericalFormula.GetOffLineGold(1, 1, 3600);
            Assert.Equal(GameTools.GoldToString(reward), game.Get<Text>("OffLineRewardView/lblRewardValue").text);
            // The video button's label shows five times the reward.
            Assert.Equal(GameTools.GoldToString(reward * 5), game.Get<Text>("btnVideo/lblRewardValueX3").text);
            double gold = Info.Gold;
            game.Run("click OffLineRewardView/Image/btnVideo");
            // The click sets the reward-video flag; the 0.2 s wait lets the video finish and clear
            // it.
            Assert.True(SDKManager.isRewardVideo);
            game.Run("wait 0.2");
            Assert.False(SDKManager.isRewardVideo);
            // The payout is rounded, so the expected gold is the rounded sum.
            Assert.Equal(Math.Round(gold + reward * 5), Info.Gold);
            Assert.False(Shown("OffLineRewardView"));
            // A rewarded ad is ready again once the first one has played.
            Assert.True(ObdetecAdManager.IsRewardAdReady());
            game.Run("pause");
            // The quit time is moved two hours back between pause and resume, so resume sees a
            // long absence and opens the reward view again.
            PlayerPrefs.SetString("Application_Quit_Time_", Ago(7200));
            game.Run("resume");
            // The max-time button shows crew 0 with its cell: a level-up there clears the cell's glow.
            var cell = game.Get<GridItem>("GroupCrew/Grid/GridItem");
            game.Run("click OffLineRewardView/btnMaxTime");
            game.Run("click CrewInfoView/GameObject/Root/picBg/btnLevelUp");
            Assert.Equal(1, Singletons<DataModuleManger>.Instance.GetDataModule<CrewDataModule>().listData[0].Level);
            Assert.False(cell.transform.Find("RoundEffect").gameObject.activeSelf);
            // btnOk closes the crew view, leaving the reward view still open.
            game.Run("click btnOk");
            gold = Info.Gold;
            game.Run("click OffLineRewardView/btnClose");
            // Closing without the video pays the single reward, rounded.
            Assert.Equal(Math.Round(gold + reward), Info.Gold);
            Assert.False(Shown("OffLineRewardView"));
        }

        [Fact]
        public void SettingsSwitchTheMusicAndSetTheVolume()
        {
            game.Run("wait 0.5");
            game.Run("click GroupTop/btnSetting");
            var label = game.Get<Text>("SettingView/GameObject/btnMusic/Text");
            // Text 1069 has XXX replaced by ON or OFF for the music state.
            Assert.Equal(LanguageManager.ToString(1069).Replace("XXX", "ON"), label.text);
            game.Run("click GameObject/btnMusic");
            Assert.Equal(LanguageManager.ToString(1069).Replace("XXX", "OFF"), label.text);
            // The music option is read with a default of true, so false means the switch was saved
            // as off.
            Assert.False(PlayerPrefsTools.GetBool(GameKeys.Option_Music_, true));
            // The first AudioSource on the sound manager carries the music, so muting follows the
            // switch.
            var music = GameObject.Find("PlaySoundManager").GetComponents<AudioSource>()[0];
            Assert.True(music.mute);
            // The slider sets the music volume straight to 0.25.
            game.Run("slide GameObject/Slider 0.25");
            Assert.Equal(0.25f, music.volume);
            game.Run("click GameObject/btnClose");
            Assert.False(Shown("SettingView"));
        }

        [Fact]
        public void AnotherLanguageReloadsTheGameWithItsTexts()
        {
            game.Run("wait 0.5");
            game.Run("click GroupTop/btnSetting");
            game.Run("click GameObject/btnLanguage");
            var languages = Singletons<DataModuleManger>.Instance.GetDataModule<LanguageDataModule>();
            // One row per configured language in the list.
            Assert.Equal(languages.dicLanguageConfig.Count, game.Get<Transform>("ScrollView/Viewport/Content").childCount);
            var first = GameManager.instance;
            game.Run("click LanguageItem#1/btnSelect"); // the current one: nothing happens
            Assert.Same(first, GameManager.instance);
            Assert.True(Shown("LanguageView"));
            // Row 4 is French; choosing it reloads the game, which makes a new GameManager.
            game.Run("click LanguageItem#4/btnSelect");
            Assert.Equal(LanguageType.French, LanguageManager.NowLanguage);
            Assert.NotSame(first, GameManager.instance);
            // Nothing of the first load runs on: one clock, French texts.
            game.Run("wait 0.5");
            int ticks = 0;
            EventDispatcher.Instance.AddListenerTrigger("GameTimer", v => ticks++);
            game.Run("wait 5");
            // Five ticks in five seconds means only the new clock counts; a clock left from the
            // first load would double them.
            Assert.Equal(5, ticks);
            // The module is fetched again after the reload.
            languages = Singletons<DataModuleManger>.Instance.GetDataModule<LanguageDataModule>();
            var map = Singletons<DataModuleManger>.Instance.GetDataModule<MapDataModule>().GetNowMapData();
            // The map-name label must hold the French text of the current map's name.
            Assert.Equal(languages.GetDataByID(map.Data.Name).french, game.Get<Text>("GroupTop/lblMapName").text);
        }

        [Fact]
        public void FirstStartLeadsThroughTheFirstThreeGuides()
        {
            // Before about three seconds neither the guide message nor the bottom group is shown.
            game.Run("wait 2.9");
            Assert.False(Shown("NewUserGuideView/MessageBox"));
            Assert.False(Shown("MainView/GroupBottom"));
            game.Run("wait 0.3");
            // Just past three seconds the first guide's message has its title text 1301.
            Assert.Equal(LanguageManager.ToString(1301), game.Get<Text>("MessageBox/picBG/lblTitle").text);
            game.Run("click btnMask");
            Assert.Equal(1, NewUserGuideView.nowGuideId); // the mask waits one second
            game.Run("wait 1");
            game.Run("click btnMask");
            // After the mask's one-second wait a click moves on to the slider guide.
            Assert.True(Shown("NewUserGuideView/SliderGuide"));
            game.Run("wait 1.1");
            game.Run("click btnMask");
            // Guide 3 brings in the bottom group and the box grid.
            Assert.Equal(3, NewUserGuideView.nowGuideId);
            Assert.True(Shown("MainView/GroupBottom"));
            Assert.True(Shown("MainView/GroupBox/Grid"));
            game.Run("wait 1.1");
            game.Run("click btnMask");
            // A guide id of 0 means none is running; guide 3 is saved as played.
            Assert.Equal(0, NewUserGuideView.nowGuideId);
            Assert.True(PlayerPrefsTools.GetBool("GruideItem3"));
        }

        [Fact]
        public void IdleGuidancePointsAtTheNextMapAfterThirtySeconds()
        {
            // All ten guides played and a million gold, enough for the next map's price.
            Restart(Guides(10, "PlayerInfo_Gold_", "1000000"));
            game.Run("wait 29");
            // No finger yet before 30 seconds of idling.
            Assert.False(Shown("MainView/GroupFinger"));
            game.Run("wait 2");
            // Positions are compared in 2D, so only x and y must match.
            Assert.Equal((Vector2)game.Get<Transform>("GroupBottom/btnMap").position, (Vector2)game.Get<Transform>("MainView/GroupFinger").position);
        }

        [Fact]
        public void IdleGuidanceWithNothingToPointAtSpawnsADiamondBox()
        {
            // Last map, a multiplier running, no diamonds; the box roll made sure.
            Restart(Guides(10, "PlayerInfo_NowMapID_", 6, "MaxMapLevel_", 6, "EarningsMultiple", 2, "EarningsMultipleTime", 1000,
                "PlayerInfo_AddRefreshBoxProbability_", 1f));
            game.Run("wait 31");
            Assert.False(Shown("MainView/GroupFinger"));
            var boxes = new List<GameBox>(game.Get<Transform>("BoxPoint1").GetComponentsInChildren<GameBox>());
            boxes.AddRange(game.Get<Transform>("BoxPoint2").GetComponentsInChildren<GameBox>());
            // Exactly one box across both box points, and it is the diamond box.
            Assert.Equal("GameBoxDiamond", Assert.Single(boxes).name);
        }

        [Fact]
        public void ShopButtonOnlyPlaysTheButtonSound()
        {
            Restart(Guides(10));
            game.Run("wait 0.5");
            // The second AudioSource plays one-shot effects such as the click.
            var sound = GameObject.Find("PlaySoundManager").GetComponents<AudioSource>()[1];
            var click = ResourceManager.Load<AudioClip>(GameConfigs.ResourcesPath_Music + "click");
            // Checked before the click, so a click sound left over from boot cannot pass the test.
            Assert.NotSame(click, sound.lastOneShot);
            int views = GameObject.Find("Canvas").transform.childCount;
            game.Run("click GroupBottom/btnShop");
            Assert.Same(click, sound.lastOneShot);
            Assert.Equal(views, GameObject.Find("Canvas").transform.childCount); // no view opened
        }
    }
}
