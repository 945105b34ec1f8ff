using System;
using System.Linq;
using ch.AlraBex.Lantaria.Collections;

namespace ch.AlraBex.Lantaria.Common.Configuration
{
    public partial class ItemCollection<T> : LantariaObservableCollection<T>, IItemCollection where T : IConfigurationNode
    {
        private ItemHandler m_setLink;

        private ItemHandler m_delLink;

        public bool Contains(Guid id)
        {
            return this.Any(item => item != null && item.Id.Equals(id));
        }

        public void SetLinkers(ItemHandler setLink, ItemHandler delLink)
        {
            m_setLink = setLink;
            m_delLink = delLink;
            if (m_setLink != null && Count > 0)
            {
                m_setLink(this.Cast<IConfigurationNode>().ToArray());
            }
        }

        public void ClearLinkers()
        {
            m_setLink = null;
            m_delLink = null;
        }

        protected override void InsertItem(int index, T item)
        {
            base.InsertItem(index, item);
            m_setLink?.Invoke(item);
        }

        protected override void SetItem(int index, T item)
        {
            T oldItem = this[index];
            base.SetItem(index, item);
            m_delLink?.Invoke(oldItem);
            m_setLink?.Invoke(item);
        }

        protected override void RemoveItem(int index)
        {
            T oldItem = this[index];
            base.RemoveItem(index);
            m_delLink?.Invoke(oldItem);
        }

        protected override void ClearItems()
        {
            IConfigurationNode[] oldItems = this.Cast<IConfigurationNode>().ToArray();
            base.ClearItems();
            if (oldItems.Length > 0)
            {
                m_delLink?.Invoke(oldItems);
            }
        }
    }
}
