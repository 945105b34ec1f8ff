using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Collections;

namespace ch.AlraBex.Lantaria.Common.Configuration
{
	public class OwnedList<TOwner, TItem> : LantariaObservableCollection<TItem> where TOwner : class where TItem : class
	{
		private readonly TOwner _owner;

		private readonly Func<TItem, TOwner> _getOwner;

		private readonly Action<TItem, TOwner> _setOwner;

		public TOwner Owner => _owner;

		public OwnedList(TOwner owner, Func<TItem, TOwner> getOwner, Action<TItem, TOwner> setOwner)
		{
			_owner = owner ?? throw new ArgumentNullException(nameof(owner));
			_getOwner = getOwner ?? throw new ArgumentNullException(nameof(getOwner));
			_setOwner = setOwner ?? throw new ArgumentNullException(nameof(setOwner));
		}

		public static void SetOwnerListField(ref OwnedList<TOwner, TItem> field, OwnedList<TOwner, TItem> value, TOwner owner, Func<TItem, TOwner> getOwner, Action<TItem, TOwner> setOwner)
		{
			if (ReferenceEquals(field, value))
			{
				return;
			}
			field?.Clear();
			OwnedList<TOwner, TItem> list = new OwnedList<TOwner, TItem>(owner, getOwner, setOwner);
			if (value != null)
			{
				foreach (TItem item in new List<TItem>(value))
				{
					list.Add(item);
				}
			}
			field = list;
		}

		protected override void InsertItem(int index, TItem item)
		{
			Attach(item);
			base.InsertItem(index, item);
		}

		protected override void SetItem(int index, TItem item)
		{
			Detach(this[index]);
			Attach(item);
			base.SetItem(index, item);
		}

		protected override void RemoveItem(int index)
		{
			Detach(this[index]);
			base.RemoveItem(index);
		}

		protected override void ClearItems()
		{
			foreach (TItem item in this)
			{
				Detach(item);
			}
			base.ClearItems();
		}

		private void Attach(TItem item)
		{
			if (item != null && !ReferenceEquals(_getOwner(item), _owner))
			{
				_setOwner(item, _owner);
			}
		}

		private void Detach(TItem item)
		{
			if (item != null && ReferenceEquals(_getOwner(item), _owner))
			{
				_setOwner(item, null);
			}
		}
	}
}
