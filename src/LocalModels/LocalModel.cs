using System.Collections.Generic;
using LocalModels.Bean;
using UnityEngine;

namespace LocalModels
{
    /// <summary>
    /// Loads the text table Resources/Config/<GetFilename()> on first use: the first line names
    /// the columns, then one row per line with tab-separated cells. Rows are kept in file order
    /// and by key.
    /// </summary>
    public abstract class LocalModel<TBean, TKey> where TBean : LocalBean
    {
        private List<TBean> listBean;
        private Dictionary<TKey, TBean> dicBean;

        protected abstract BeanBuilder GetBuilder();

        protected abstract TKey GetBeanKey(TBean bean);

        private void Load()
        {
            listBean = new List<TBean>();
            dicBean = new Dictionary<TKey, TBean>();
            BeanBuilder builder = GetBuilder();
            TextAsset text = Resources.Load<TextAsset>("Config/" + builder.GetFilename());
            string[] lines = text.text.Split('\n');
            for (int i = 1; i < lines.Length; i++)
            {
                string line = lines[i].TrimEnd('\r');
                if (line.Length == 0)
                {
                    continue;
                }
                TBean bean = (TBean)builder.createBean();
                if (bean.read(line.Split('\t')))
                {
                    listBean.Add(bean);
                    // A repeated key keeps its first row for GetElementById.
                    TKey key = GetBeanKey(bean);
                    if (!dicBean.ContainsKey(key))
                    {
                        dicBean[key] = bean;
                    }
                }
            }
        }

        public TBean GetElementById(TKey id)
        {
            if (listBean == null)
            {
                Load();
            }
            TBean bean;
            dicBean.TryGetValue(id, out bean);
            return bean;
        }

        public IList<TBean> GetAllElement()
        {
            if (listBean == null)
            {
                Load();
            }
            return listBean;
        }
    }
}
