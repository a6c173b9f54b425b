using LocalModels.Bean;

namespace LocalModels
{
    /// <summary>
    /// Names a data table and makes its rows; LocalModel asks it for both.
    /// </summary>
    public abstract class BeanBuilder
    {
        public abstract LocalBean createBean();

        public abstract string GetFilename();
    }
}
