/*
 * Describes one row of the "Fish_Item" data as thirteen properties of int, string and float type.
 * readImpl fills them by successive reads, createBean supplies a new empty row object of this
 * type, and GetFilename returns the static data_file name, so one constant ties the class to its
 * data.
 */
namespace LocalModels.Bean
{
    public class Fish_Item : LocalBean
    {
        public static readonly string data_file = "Fish_Item";

        public Fish_Item()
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

        /// <summary>
        /// BaseSellPrice is kept as the string that was read, not as a number, so any arithmetic on
        /// it needs a parse first.
        /// </summary>
        public string BaseSellPrice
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

        public string ShadowIcon
        {
            get;
            set;
        }

        public string FishPrefab
        {
            get;
            set;
        }

        public string Animation
        {
            get;
            set;
        }

        public int HP
        {
            get;
            set;
        }

        public int FishType
        {
            get;
            set;
        }

        public float FishScale
        {
            get;
            set;
        }

        public string Icon
        {
            get;
            set;
        }

        public int StarNum
        {
            get;
            set;
        }

        protected override bool readImpl()
        {
            // The sequence here must follow the stored layout exactly: int, int, two strings, int,
            // three strings, int, int, float, string, int. No read names its field, so each one
            // simply takes the next value.
            this.ID = this.readInt();
            this.Level = this.readInt();
            this.BaseSellPrice = this.readLocalString();
            this.Name = this.readLocalString();
            this.Des = this.readInt();
            this.ShadowIcon = this.readLocalString();
            this.FishPrefab = this.readLocalString();
            this.Animation = this.readLocalString();
            this.HP = this.readInt();
            this.FishType = this.readInt();
            // FishScale is the only float in this row, so it is read with readFloat rather than
            // readInt.
            this.FishScale = this.readFloat();
            this.Icon = this.readLocalString();
            this.StarNum = this.readInt();
            return true;
        }

        public override LocalBean createBean()
        {
            return new Fish_Item();
        }

        public override string GetFilename()
        {
            return data_file;
        }
    }
}
