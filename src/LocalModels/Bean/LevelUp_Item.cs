/*
 * Represents one row of the "LevelUp_Item" data with six properties. readImpl reads them in order,
 * createBean returns a new instance, and GetFilename names the data source through data_file.
 */
namespace LocalModels.Bean
{
    public class LevelUp_Item : LocalBean
    {
        public static readonly string data_file = "LevelUp_Item";

        public LevelUp_Item()
        {
        }

        public int ID
        {
            get;
            set;
        }

        public int Level
        {
            get;
            set;
        }

        public string FunctionValue
        {
            get;
            set;
        }

        /// <summary>
        /// LevelUpGold, like FunctionValue and LevelUpItemID, is stored as the string that was
        /// read, so any numeric use needs parsing.
        /// </summary>
        public string LevelUpGold
        {
            get;
            set;
        }

        public int LevelUpType
        {
            get;
            set;
        }

        public string LevelUpItemID
        {
            get;
            set;
        }

        protected override bool readImpl()
        {
            this.ID = this.readInt();
            this.Level = this.readInt();
            this.FunctionValue = this.readLocalString();
            this.LevelUpGold = this.readLocalString();
            this.LevelUpType = this.readInt();
            this.LevelUpItemID = this.readLocalString();
            return true;
        }

        public override LocalBean createBean()
        {
            return new LevelUp_Item();
        }

        /// <summary>
        /// Returns the static data_file value, so the same name serves every instance and any code
        /// that reads LevelUp_Item.data_file directly.
        /// </summary>
        public override string GetFilename()
        {
            return data_file;
        }
    }
}
