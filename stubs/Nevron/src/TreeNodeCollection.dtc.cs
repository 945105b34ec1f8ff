// Stand-in for Nevron UI light item collections owned by an item container: the container hears of inserts, removals and clears
using System;

namespace Nevron.UI.WinForm.Controls
{
	public class NLightUIItemCollection : NLightUIItemCollection<NTreeNode>
	{
		protected NLightUIItemCollection()
		{
		}

		protected NLightUIItemCollection(INLightUIItemContainer container)
		{
			Container = container;
		}

		public INLightUIItemContainer Container { get; }

		protected override void InsertItem(int index, NTreeNode item)
		{
			base.InsertItem(index, item);
			Container?.OnItemInserted(item);
		}

		protected override void SetItem(int index, NTreeNode item)
		{
			NTreeNode oldValue = this[index];
			base.SetItem(index, item);
			Container?.OnItemIndexChanged(index, oldValue, item);
		}

		protected override void RemoveItem(int index)
		{
			NTreeNode item = this[index];
			base.RemoveItem(index);
			Container?.OnItemRemoved(item);
		}

		protected override void ClearItems()
		{
			Container?.OnClearing();
			base.ClearItems();
			Container?.OnCleared();
		}
	}

	public partial class NTreeNodeCollection
	{
		public NTreeNodeCollection()
		{
		}

		public NTreeNodeCollection(INLightUIItemContainer owner)
			: base(owner)
		{
		}

		public object Owner => (object)m_ownerNode ?? (object)m_ownerView ?? Container;
	}
}
