/*
 * Holds one row of the "ItemList_Item" data in six properties. readImpl fills them in order,
 * createBean gives a new instance for further rows, and GetFilename returns data_file.
 */
namespace LocalModels.Bean
{
    public class ItemList_Item : LocalBean
    {
        public static readonly string data_file = "ItemList_Item";

        public ItemList_Item()
        {
        }

        public int ItemID
        {
            get;
            set;
        }

        public string FunctionID
        {
            get;
            set;
        }

        /// <summary>
        /// Name is an int in this row type, unlike the string Name in CrewList_Item, so it is read
        /// with readInt.
        /// </summary>
        public int Name
        {
            get;
            set;
        }

        public int Des
        {
            get;
            set;
        }

        public string DesValue
        {
            get;
            set;
        }

        public string Icon
        {
            get;
            set;
        }

        protected override bool readImpl()
        {
            this.ItemID = this.readInt();
            this.FunctionID = this.readLocalString();
            this.Name = this.readInt();
            this.Des = this.readInt();
            this.DesValue = this.readLocalString();
            this.Icon = this.readLocalString();
            // readImpl reports success unconditionally and makes no check on the values it read.
            return true;
        }

        public override LocalBean createBean()
        {
            return new ItemList_Item();
        }

        public override string GetFilename()
        {
            return data_file;
        }
    }
}
