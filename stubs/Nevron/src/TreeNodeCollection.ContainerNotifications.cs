// Stand-in for Nevron UI light item collections owned by an item container: the container hears of inserts, removals and clears
using System;
using System.Collections;
using System.Collections.Generic;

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

		public event EventHandler AfterInsert;

		public event EventHandler AfterRemove;

		public event EventHandler Cleared;

		public NTreeNode FirstVisible
		{
			get
			{
				foreach (NTreeNode item in this)
				{
					if (item.Visible)
					{
						return item;
					}
				}
				return null;
			}
		}

		protected override void InsertItem(int index, NTreeNode item)
		{
			base.InsertItem(index, item);
			item.OwnerCollection = this;
			Container?.OnItemInserted(item);
			AfterInsert?.Invoke(item, EventArgs.Empty);
		}

		protected override void SetItem(int index, NTreeNode item)
		{
			NTreeNode oldValue = this[index];
			base.SetItem(index, item);
			oldValue.OwnerCollection = null;
			item.OwnerCollection = this;
			Container?.OnItemIndexChanged(index, oldValue, item);
		}

		protected override void RemoveItem(int index)
		{
			NTreeNode item = this[index];
			base.RemoveItem(index);
			item.OwnerCollection = null;
			Container?.OnItemRemoved(item);
			AfterRemove?.Invoke(item, EventArgs.Empty);
		}

		protected override void ClearItems()
		{
			Container?.OnClearing();
			foreach (NTreeNode item in this)
			{
				item.OwnerCollection = null;
			}
			base.ClearItems();
			Container?.OnCleared();
			Cleared?.Invoke(this, EventArgs.Empty);
		}

		public void Sort(bool ascending, bool recursive)
		{
			Sort(new NLightUIItemComparer(ascending), recursive);
		}

		public void Sort(NLightUIItemComparer comparer, bool recursive)
		{
			((List<NTreeNode>)Items).Sort(comparer);
			if (recursive)
			{
				foreach (NTreeNode item in this)
				{
					item.Nodes.Sort(comparer, true);
				}
			}
			OnChanged();
		}

		public void DisposeChildren()
		{
			NTreeNode[] array = new NTreeNode[Count];
			CopyTo(array, 0);
			Clear();
			foreach (NTreeNode item in array)
			{
				item.Dispose();
			}
		}

		public void Dispose()
		{
			Clear();
		}
	}

	public partial class NLightUIItem
	{
		public IList OwnerCollection { get; internal set; }

		public NLightUIItem Parent => (this as NTreeNode)?.Parent;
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
