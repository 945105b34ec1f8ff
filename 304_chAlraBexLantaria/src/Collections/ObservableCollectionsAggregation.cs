using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;

namespace ch.AlraBex.Lantaria.Collections
{
	public class ObservableCollectionsAggregation<T> : IEnumerable<T>, INotifyCollectionChanged, IDisposable
	{
		private readonly List<T> _items = new List<T>();

		private readonly List<IEnumerable<T>> _collections = new List<IEnumerable<T>>();

		public event NotifyCollectionChangedEventHandler CollectionChanged;

		public void AddCollection(IEnumerable<T> collection)
		{
			if (collection == null || _collections.Contains(collection))
			{
				return;
			}
			_collections.Add(collection);
			if (collection is INotifyCollectionChanged notifyCollectionChanged)
			{
				notifyCollectionChanged.CollectionChanged += OnSourceCollectionChanged;
			}
			if (collection.Any())
			{
				RaiseCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
			}
		}

		public void AddItem(T item)
		{
			_items.Add(item);
			RaiseCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Add, item));
		}

		public void RemoveItem(T item)
		{
			if (_items.Remove(item))
			{
				RaiseCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Remove, item));
			}
		}

		public IEnumerator<T> GetEnumerator()
		{
			return _items.Concat(_collections.SelectMany(c => c)).ToList().GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}

		public void Dispose()
		{
			foreach (INotifyCollectionChanged notifyCollectionChanged in _collections.OfType<INotifyCollectionChanged>())
			{
				notifyCollectionChanged.CollectionChanged -= OnSourceCollectionChanged;
			}
			_collections.Clear();
			_items.Clear();
		}

		private void OnSourceCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
		{
			switch (e.Action)
			{
			case NotifyCollectionChangedAction.Add:
				RaiseCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Add, e.NewItems));
				break;
			case NotifyCollectionChangedAction.Remove:
				RaiseCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Remove, e.OldItems));
				break;
			default:
				RaiseCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
				break;
			}
		}

		private void RaiseCollectionChanged(NotifyCollectionChangedEventArgs e)
		{
			CollectionChanged?.Invoke(this, e);
		}
	}
}
