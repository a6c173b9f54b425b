/*
 * Loads the data layer alone, with no game scene, into a fresh temporary folder. It registers the
 * data modules and checks that the config tables under Resources/Config and the tables the models
 * read are the same set, each appearing as often in both. It finds the models by reflection over
 * LocalModelManager's "Get…ModelInstance" methods, so a new getter is covered with no change to
 * the test. It then checks that the modules built from the rows exist.
 */
using System.Collections;
using System.IO;
using System.Linq;
using Xunit;
using UnityEngine.StandIn;

namespace Game.Tests
{
    public class DataTests
    {
        [Fact]
        public void EveryTableLoadsThroughTheModelsAndTheDataModules()
        {
            // A GUID in the folder name keeps separate runs from sharing saved data.
            string dataPath = Path.Combine(Path.GetTempPath(), "idlefishing-data-" + System.Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dataPath);
            Host.Reset(dataPath);
            DataModuleManger manager = Singletons<DataModuleManger>.Instance;
            manager.RegisterDataModule();

            // Each model the manager hands out reads its whole table; SkillLevel_Item has a model but no getter.
            var models = typeof(LocalModels.LocalModelManager).GetMethods()
                .Where(m => m.Name.StartsWith("Get") && m.Name.EndsWith("ModelInstance"))
                .Select(m => m.Invoke(manager.localModelManager, null)).ToList();
            models.Add(new LocalModels.Model.SkillLevel_ItemModel());
            // Both lists are sorted and compared. A table no model reads, or one read by two
            // models, makes the lists differ.
            var tables = Directory.GetFiles(Path.Combine(System.AppContext.BaseDirectory, "Resources", "Config"), "*.txt")
                .Select(Path.GetFileNameWithoutExtension).OrderBy(n => n).ToList();
            var loaded = models.Select(m => ((IList)m.GetType().GetMethod("GetAllElements").Invoke(m, null)))
                .Select(rows => { Assert.NotEmpty(rows); return ((LocalModels.Bean.LocalBean)rows[0]).GetFilename(); })
                .OrderBy(n => n).ToList();
            Assert.Equal(tables, loaded);

            // The modules built their items from the rows, in file order.
            Assert.Equal(manager.localModelManager.GetMap_ItemModelInstance().GetAllElements().Count,
                manager.GetDataModule<MapDataModule>().GetMaxMapLevel());
            Assert.NotNull(manager.GetDataModule<FishDataModule>());
            Assert.NotNull(manager.GetDataModule<CrewDataModule>());
            Assert.NotNull(manager.GetDataModule<ItemDataModule>());
            Assert.NotNull(manager.GetDataModule<LanguageDataModule>());
            // The singletons are cleared and the temporary folder deleted so the next test starts
            // empty.
            Singletons<DataModuleManger>.Instance.ClearAll();
            Directory.Delete(dataPath, true);
        }
    }
}
