/*
 * Opens PropView in a booted game and checks each prop's count, its use and its timed effect.
 * OpenProps can seed one saved int before the game loads. Saved reads a prop's count back,
 * returning -1 when none is saved, so an unsaved count is told apart from zero. Items are found by
 * "PropItem#<id>" paths: the tests show 1 as crazy fishing, 2 as the enlarged net, 3 as the golden
 * sea and 4 as the video prop that grants another prop.
 */
using Xunit;
using UnityEngine;
using UnityEngine.UI;

namespace Game.Tests
{
    public class PropTests
    {
        // A game past every guide (so GroupBottom/btnProp shows), with PropView opened.
        static TestGame OpenProps(string savedKey = null, int savedValue = 0)
        {
            var game = TestGame.PastGuides(0, () =>
            {
                // The key is only seeded when one is given, so a plain call leaves the default
                // counts.
                if (savedKey != null)
                    PlayerPrefsTools.SetData(savedKey, savedValue);
            });
            game.Run("wait 2");
            game.Run("click GroupBottom/btnProp");
            return game;
        }

        static int Saved(int propId)
        {
            return PlayerPrefs.GetInt("PropDataItem_Num_" + propId, -1);
        }

        [Fact]
        public void PropViewListsThePropsAndUseSpendsOne()
        {
            using (var game = OpenProps())
            {
                var list = Singletons<DataModuleManger>.Instance.GetDataModule<PropDataModule>().listData;
                // The list must have one item per prop row, and prop 1 starts with a count of 1.
                Assert.Equal(list.Count, game.Get<Transform>("ScrollView/Viewport/Content").childCount);
                Assert.Equal("1", game.Get<Text>("PropItem#1/picredpoint/lblNum").text);
                Assert.Equal(LanguageManager.ToString(list[3].Data.Name), game.Get<Text>("PropItem#4/lblName").text);
                // Prop 4 has no count badge.
                Assert.Null(game.Get<Transform>("PropItem#4/picredpoint"));

                // Using a prop closes the view, saves a count of 0 and starts crazy fishing.
                // Reopening the view shows 0.
                game.Ok("click PropItem#1/btnUse");
                Assert.Null(game.Get<PropView>("PropView"));
                Assert.Equal(0, Saved(1));
                Assert.True(Singletons<PlayerInfo>.Instance.IsCrazyFishing);
                game.Run("click GroupBottom/btnProp");
                Assert.Equal("0", game.Get<Text>("PropItem#1/picredpoint/lblNum").text);
            }
        }

        [Fact]
        public void UsingAPropWithNoneLeftDoesNothing()
        {
            using (var game = OpenProps("PropDataItem_Num_3", 0))
            {
                // A count of 0 leaves the button disabled, and Run reports that.
                Assert.StartsWith("not interactable", game.Run("click PropItem#3/btnUse"));
                // The count check in the prop itself, behind the disabled button.
                game.Get<PropItem>("PropItem#3").Data.OnUseProp();
                game.Run("wait 1");
                Assert.NotNull(game.Get<PropView>("PropView"));
                Assert.Equal(0, Saved(3));
                Assert.False(Singletons<PlayerInfo>.Instance.IsGoldenSea);
            }
        }

        [Fact]
        public void GimmeVideoGrantsThePropOfTheSavedVideoCountsRow()
        {
            using (var game = OpenProps())
            {
                // Row VideoCount 0 weighs only the enlarged net, row 1 only the golden sea.
                game.Run("click PropItem#4/btnUse");
                game.Run("wait 0.5");
                Assert.Equal("x2", game.Get<Text>("GetPropInfoView/GameObject/Root/lblNum").text);
                Assert.Equal(2, Saved(2));
                game.Run("click GetPropInfoView/GameObject/Root/btnOk");
                Assert.Null(game.Get<MessageBoxView>("MessageBoxView"));
                game.Run("click PropItem#4/btnUse");
                game.Run("wait 0.5");
                var golden = Singletons<DataModuleManger>.Instance.GetDataModule<PropDataModule>().GetDataByID(3);
                Assert.Equal(LanguageManager.ToString(golden.Data.Name), game.Get<Text>("GetPropInfoView/GameObject/Root/lblName").text);
                Assert.Equal(2, Saved(3));
                Assert.Equal("2", game.Get<Text>("PropItem#3/picredpoint/lblNum").text);
                Assert.Equal(2, PropDataModule.GetPropVideoCount);
            }
        }

        [Fact]
        public void GoldenSeaGildsTheSeaAndTheCatchesFor30Seconds()
        {
            using (var game = OpenProps())
            {
                game.Run("click PropItem#3/btnUse");
                game.Run("wait 1");
                // "show BackGround" returns the object's state. While the golden sea runs, its
                // colour is FFEB04FF.
                Assert.Contains("color=FFEB04FF", game.Run("show BackGround"));
                // The gold bonus is 6 in memory, but on pause only 1 is saved.
                Assert.Equal(6, Singletons<PlayerInfo>.Instance.AddAllGoldReward);
                game.Run("pause");
                Assert.Equal(1, PlayerPrefs.GetInt("PlayerInfo_AddAllGoldReward_"));
                game.Run("resume");
                game.Run("touch FishShadow");
                Assert.NotNull(game.Get<FishAnimation>("FishAni010"));
                // The effect is still on at 29 s and off at 32 s. The bonus then drops back to 1
                // and the background takes the map's own colour.
                game.Run("wait 28");
                Assert.True(Singletons<PlayerInfo>.Instance.IsGoldenSea);
                game.Run("wait 3");
                Assert.False(Singletons<PlayerInfo>.Instance.IsGoldenSea);
                Assert.Equal(1, Singletons<PlayerInfo>.Instance.AddAllGoldReward);
                string mapColor = Singletons<DataModuleManger>.Instance.GetDataModule<MapDataModule>().GetNowMapData().Data.BGColor;
                Assert.Contains("color=" + mapColor, game.Run("show BackGround"));
            }
        }

        [Fact]
        public void CrazyFishingCatchesOnEveryRodNonstopFor30Seconds()
        {
            using (var game = OpenProps())
            {
                var player = Singletons<PlayerInfo>.Instance;
                game.Run("click PropItem#1/btnUse");
                int before = player.FishingNumber;
                game.Run("wait 1");
                // A sure catch on each of the two rods every 0.05 s (every second frame here).
                Assert.True(player.FishingNumber - before >= 20);
                Assert.NotNull(game.Get<Transform>("ShipParent/Ship01/CrazyFishingEffect"));
                game.Run("wait 31");
                // After it ends, the ship effect is removed and the rods catch at most 2 in a
                // second.
                Assert.False(player.IsCrazyFishing);
                Assert.Null(game.Get<Transform>("ShipParent/Ship01/CrazyFishingEffect"));
                before = player.FishingNumber;
                game.Run("wait 1");
                Assert.True(player.FishingNumber - before <= 2);
            }
        }

        [Fact]
        public void EnlargedNetIsBigCentredAndBringsAShoalFor30Seconds()
        {
            using (var game = OpenProps())
            {
                // colliderTrasns is the net whose scale and position are checked below.
                Transform net = TouchManager.Instance.colliderTrasns;
                Assert.Null(game.Get<Transform>("ShoalOfFish"));
                game.Run("click PropItem#2/btnUse");
                game.Run("wait 1");
                Assert.NotNull(game.Get<Transform>("ShoalOfFish"));
                // The label follows the clock's next tick.
                int left = TouchManager.Instance.EnlargeTouchRoundTime;
                // At least 28 of the 30 seconds must be left after one second, and the label must
                // show the same number.
                Assert.True(left >= 28);
                Assert.Equal(left.ToString(), game.Get<Text>("MainView/PropGuide/lblTime").text);
                // While enlarged, the net's scale is colliderScale.x × CameraSizeValue, compared
                // to three decimals. A drag leaves it at the origin.
                Assert.Equal(TouchManager.Instance.colliderScale.x * CameraShake.CameraSizeValue, net.localScale.x, 3);
                game.Run("drag 100 1100 600 1000");
                Assert.Equal(Vector3.zero, net.position);
                // After 32 s, the guide is gone, the scale is back to CameraSizeValue and a drag
                // moves the net right.
                game.Run("wait 32");
                Assert.Null(game.Get<Transform>("MainView/PropGuide"));
                Assert.Equal(CameraShake.CameraSizeValue, net.localScale.x, 3);
                game.Run("drag 100 1100 600 1000");
                Assert.True(net.position.x > 1f);
            }
        }
    }
}
