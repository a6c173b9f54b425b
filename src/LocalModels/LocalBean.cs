using System.Globalization;

namespace LocalModels.Bean
{
    /// <summary>
    /// One row of a data table. read hands it the row's cells, and readImpl takes them in column
    /// order with readInt, readFloat and readLocalString.
    /// </summary>
    public abstract class LocalBean : BeanBuilder
    {
        private string[] cells;
        private int index;

        public bool read(string[] rowCells)
        {
            cells = rowCells;
            index = 0;
            return readImpl();
        }

        protected abstract bool readImpl();

        protected int readInt()
        {
            return int.Parse(cells[index++], CultureInfo.InvariantCulture);
        }

        protected float readFloat()
        {
            return float.Parse(cells[index++], CultureInfo.InvariantCulture);
        }

        protected string readLocalString()
        {
            return cells[index++];
        }
    }
}
