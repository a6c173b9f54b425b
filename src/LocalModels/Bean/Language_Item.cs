/*
 * Carries one text entry from the "Language_Item" data: an int id, a des string, and then the same
 * text in six languages, each held in a separate string property. readImpl fills them in sequence,
 * and createBean and GetFilename let generic code make rows and locate their data.
 */
namespace LocalModels.Bean
{
    public class Language_Item : LocalBean
    {
        public static readonly string data_file = "Language_Item";
        public Language_Item()
        {
        }

        public int id
        {
            get;
            set;
        }

        public string des
        {
            get;
            set;
        }

        public string english
        {
            get;
            set;
        }

        public string chinese
        {
            get;
            set;
        }

        public string traditionalchinese
        {
            get;
            set;
        }

        public string french
        {
            get;
            set;
        }

        public string german
        {
            get;
            set;
        }

        public string japanese
        {
            get;
            set;
        }

        protected override bool readImpl()
        {
            this.id = this.readInt();
            this.des = this.readLocalString();
            // The six language strings are read in a fixed order, english through japanese. A new
            // language's read must go where the data holds it, or every later language gets the
            // wrong text.
            this.english = this.readLocalString();
            this.chinese = this.readLocalString();
            this.traditionalchinese = this.readLocalString();
            this.french = this.readLocalString();
            this.german = this.readLocalString();
            this.japanese = this.readLocalString();
            return true;
        }

        public override LocalBean createBean()
        {
            return new Language_Item();
        }

        public override string GetFilename()
        {
            return data_file;
        }
    }
}
