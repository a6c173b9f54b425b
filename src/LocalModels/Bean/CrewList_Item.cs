/*
 * Defines one row type read from the "CrewList_Item" data. readImpl fills seven properties from
 * successive int and string reads, createBean hands out a new empty instance, and GetFilename
 * reports which data name the rows come from.
 */
namespace LocalModels.Bean
{
    public class CrewList_Item : LocalBean
    {
        public static readonly string data_file = "CrewList_Item";

        public CrewList_Item()
        {
        }

        public int ID
        {
            get;
            set;
        }

        public string FunctionID
        {
            get;
            set;
        }

        public string Icon
        {
            get;
            set;
        }

        public string Name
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

        public string LockDes
        {
            get;
            set;
        }

        protected override bool readImpl()
        {
            // The read calls take no arguments, so their order alone decides which stored value
            // lands in which property; moving, adding or dropping one shifts every later field.
            this.ID = this.readInt();
            this.FunctionID = this.readLocalString();
            this.Icon = this.readLocalString();
            this.Name = this.readLocalString();
            this.Des = this.readInt();
            this.DesValue = this.readLocalString();
            this.LockDes = this.readLocalString();
            return true;
        }

        public override LocalBean createBean()
        {
            return new CrewList_Item();
        }

        public override string GetFilename()
        {
            return data_file;
        }
    }
}
