/*
 * Maps one row of the "Language_Config" data onto five properties, two ints followed by three
 * strings, which readImpl fills in that order. createBean and GetFilename give a new instance and
 * the data name.
 */
namespace LocalModels.Bean
{
    public class Language_Config : LocalBean
    {
        public static readonly string data_file = "Language_Config";

        public Language_Config()
        {
        }

        public int ID
        {
            get;
            set;
        }

        public int EnumIndex
        {
            get;
            set;
        }

        public string Name
        {
            get;
            set;
        }

        public string NationalFlag
        {
            get;
            set;
        }

        public string Font
        {
            get;
            set;
        }

        protected override bool readImpl()
        {
            this.ID = this.readInt();
            // EnumIndex is read as the second int, directly after ID. Both are ints, so swapping
            // these two reads would silently exchange their values.
            this.EnumIndex = this.readInt();
            this.Name = this.readLocalString();
            this.NationalFlag = this.readLocalString();
            this.Font = this.readLocalString();
            return true;
        }

        public override LocalBean createBean()
        {
            return new Language_Config();
        }

        public override string GetFilename()
        {
            return data_file;
        }
    }
}
