/*
 * Boots the game once with gold and diamonds saved before the boot, runs it five seconds, then
 * checks that the main view's gold, diamond and map-name labels agree with the player state and
 * the map data module, and that a ship and at least one fish are in the scene.
 */
using Xunit;
using UnityEngine;
using UnityEngine.UI;

namespace Game.Tests
{
    public class StartTests
    {
        [Fact]
        public void StartFillsMainViewAndTheSea()
        {
            using (var game = new TestGame(() =>
            {
                // The callback runs before the boot, so these are the values the game loads at
                // start.
                PlayerPrefsTools.SetData("PlayerInfo_Gold_", 1234d);
                PlayerPrefsTools.SetData("PlayerInfo_Diamond_", 56);
            }))
            {
                game.Run("wait 5");

                // The saved gold is read back; auto-fishing may have added some since.
                double gold = Singletons<PlayerInfo>.Instance.Gold;
                Assert.True(gold >= 1234d);
                // Formatting the same live value keeps this check exact whatever the wait added.
                Assert.Equal(GameTools.GoldToString(gold), game.Get<Text>("MainView/GroupGold/lblGoldValue").text);
                Assert.Equal("56", game.Get<Text>("MainView/GroupTop/GroupDiamond/lblDiamondValue").text);
                var map = Singletons<DataModuleManger>.Instance.GetDataModule<MapDataModule>().GetNowMapData();
                string mapName = game.Get<Text>("MainView/GroupTop/lblMapName").text;
                Assert.False(string.IsNullOrEmpty(mapName));
                Assert.Equal(LanguageManager.ToString(map.Data.Name), mapName);
                Assert.NotNull(GameObject.Find("ShipParent").GetComponentInChildren<GameShip>());
                Assert.True(game.Fish().Length > 0);
            }
        }
    }
}
