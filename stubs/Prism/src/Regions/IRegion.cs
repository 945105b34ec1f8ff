// Stands in for Prism's region contract (Prism.Regions): a named place holding views.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;

namespace Prism.Regions
{
	public interface IRegion
	{
		string Name { get; }

		IEnumerable<object> Views { get; }

		object ActiveView { get; }

		DependencyObject Host { get; }

		event EventHandler ViewsChanged;

		void Add(object view);

		void Remove(object view);

		void Activate(object view);
	}

	public class Region : IRegion
	{
		private readonly ObservableCollection<object> _views = new ObservableCollection<object>();

		public Region(string name, DependencyObject host)
		{
			Name = name;
			Host = host;
		}

		public string Name { get; }

		public DependencyObject Host { get; }

		public IEnumerable<object> Views => _views;

		public object ActiveView { get; private set; }

		public event EventHandler ViewsChanged;

		public void Add(object view)
		{
			if (!_views.Contains(view))
			{
				_views.Add(view);
				ViewsChanged?.Invoke(this, EventArgs.Empty);
			}
			if (ActiveView == null)
			{
				Activate(view);
			}
		}

		public void Remove(object view)
		{
			if (_views.Remove(view))
			{
				if (ReferenceEquals(ActiveView, view))
				{
					ActiveView = null;
				}
				ViewsChanged?.Invoke(this, EventArgs.Empty);
			}
		}

		public void Activate(object view)
		{
			if (!_views.Contains(view))
			{
				_views.Add(view);
			}
			ActiveView = view;
			ViewsChanged?.Invoke(this, EventArgs.Empty);
		}
	}
}
