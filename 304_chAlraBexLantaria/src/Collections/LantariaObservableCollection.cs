using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using ch.AlraBex.Lantaria.Collections.EventArgs;

namespace ch.AlraBex.Lantaria.Collections
{
	public class LantariaObservableCollection<T> : ObservableCollection<T>, ILantariaObservableCollection
	{
		public event EventHandler<ItemPropertyChangedEventArgs> ItemPropertyChanged;

		public IList ClearedItems { get; private set; }

		public LantariaObservableCollection()
		{
		}

		public LantariaObservableCollection(IEnumerable<T> collection)
			: base(collection)
		{
			foreach (T item in this.Distinct())
			{
				Subscribe(item);
			}
		}

		public void AddRange(IEnumerable<T> items)
		{
			foreach (T item in items.ToList())
			{
				Add(item);
			}
		}

		public void RemoveRange(IEnumerable<T> items)
		{
			foreach (T item in items.ToList())
			{
				Remove(item);
			}
		}

		protected override void InsertItem(int index, T item)
		{
			bool isNew = !Contains(item);
			base.InsertItem(index, item);
			if (isNew)
			{
				Subscribe(item);
			}
		}

		protected override void SetItem(int index, T item)
		{
			T oldItem = this[index];
			bool isNew = !Contains(item);
			base.SetItem(index, item);
			if (!Contains(oldItem))
			{
				Unsubscribe(oldItem);
			}
			if (isNew)
			{
				Subscribe(item);
			}
		}

		protected override void RemoveItem(int index)
		{
			T oldItem = this[index];
			base.RemoveItem(index);
			if (!Contains(oldItem))
			{
				Unsubscribe(oldItem);
			}
		}

		protected override void ClearItems()
		{
			List<T> clearedItems = this.ToList();
			foreach (T item in clearedItems.Distinct())
			{
				Unsubscribe(item);
			}
			ClearedItems = clearedItems;
			try
			{
				base.ClearItems();
			}
			finally
			{
				ClearedItems = null;
			}
		}

		private void Subscribe(T item)
		{
			if (item is INotifyPropertyChanged notifyPropertyChanged)
			{
				notifyPropertyChanged.PropertyChanged += OnItemPropertyChanged;
			}
		}

		private void Unsubscribe(T item)
		{
			if (item is INotifyPropertyChanged notifyPropertyChanged)
			{
				notifyPropertyChanged.PropertyChanged -= OnItemPropertyChanged;
			}
		}

		private void OnItemPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			ItemPropertyChanged?.Invoke(this, new ItemPropertyChangedEventArgs(sender, e.PropertyName));
		}
	}
}
