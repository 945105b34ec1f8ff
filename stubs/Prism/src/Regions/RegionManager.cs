// Stands in for Prism's region manager (Prism.Regions): regions named on WPF hosts, the views registered with them and navigation by view name.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Prism.Mvvm;

namespace Prism.Regions
{
	public class RegionManager : IRegionManager
	{
		private static RegionManager s_current;

		private static readonly Dictionary<string, Type> s_navigationViews = new Dictionary<string, Type>();

		public static readonly DependencyProperty RegionNameProperty = DependencyProperty.RegisterAttached("RegionName", typeof(string), typeof(RegionManager), new PropertyMetadata(null, OnRegionNameChanged));

		private readonly Dictionary<string, List<Type>> _registeredViews = new Dictionary<string, List<Type>>();

		private readonly Func<Type, object> _resolve;

		private readonly IRegionBehaviorFactory _behaviorFactory;

		public RegionManager(Func<Type, object> resolve, IRegionBehaviorFactory behaviorFactory)
		{
			if (resolve == null)
			{
				throw new ArgumentNullException(nameof(resolve));
			}
			_resolve = viewType => AutoWireViewModel(resolve(viewType));
			_behaviorFactory = behaviorFactory;
			s_current = this;
		}

		public IRegionCollection Regions { get; } = new RegionCollection();

		public static string GetRegionName(DependencyObject element)
		{
			return (string)element.GetValue(RegionNameProperty);
		}

		public static void SetRegionName(DependencyObject element, string value)
		{
			element.SetValue(RegionNameProperty, value);
		}

		public static void RegisterNavigationView(string viewName, Type viewType)
		{
			s_navigationViews[viewName] = viewType;
		}

		public IRegionManager RegisterViewWithRegion(string regionName, Type viewType)
		{
			if (!_registeredViews.TryGetValue(regionName, out List<Type> viewTypes))
			{
				viewTypes = new List<Type>();
				_registeredViews.Add(regionName, viewTypes);
			}
			viewTypes.Add(viewType);
			if (Regions.ContainsRegionWithName(regionName))
			{
				Regions[regionName].Add(_resolve(viewType));
			}
			return this;
		}

		public void RequestNavigate(string regionName, string source)
		{
			RequestNavigate(regionName, new Uri(source, UriKind.Relative));
		}

		public void RequestNavigate(string regionName, Uri source)
		{
			string viewName = source.OriginalString;
			if (!s_navigationViews.TryGetValue(viewName, out Type viewType))
			{
				throw new InvalidOperationException("No view registered for navigation as " + viewName);
			}
			IRegion region = Regions[regionName];
			object view = region.Views.FirstOrDefault(v => v.GetType() == viewType) ?? _resolve(viewType);
			region.Activate(view);
		}

		private static object AutoWireViewModel(object view)
		{
			if (view is FrameworkElement element && element.DataContext == null)
			{
				element.DataContext = ViewModelLocationProvider.CreateViewModel(view.GetType());
			}
			return view;
		}

		private static void OnRegionNameChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			if (s_current == null || !(e.NewValue is string regionName))
			{
				return;
			}
			s_current.CreateRegion(regionName, d);
		}

		private void CreateRegion(string regionName, DependencyObject host)
		{
			Region region = new Region(regionName, host);
			region.ViewsChanged += (sender, args) => UpdateHost(region);
			Regions.Add(region);
			if (_behaviorFactory != null)
			{
				foreach (string key in _behaviorFactory.Keys)
				{
					IRegionBehavior behavior = _behaviorFactory.CreateFromKey(key);
					behavior.Region = region;
					behavior.Attach();
				}
			}
			if (_registeredViews.TryGetValue(regionName, out List<Type> viewTypes))
			{
				foreach (Type viewType in viewTypes)
				{
					region.Add(_resolve(viewType));
				}
			}
		}

		private static void UpdateHost(IRegion region)
		{
			if (region.Host is ContentControl contentControl)
			{
				contentControl.Content = region.ActiveView;
			}
			else if (region.Host is ItemsControl itemsControl)
			{
				List<object> views = region.Views.ToList();
				if (!itemsControl.Items.Cast<object>().SequenceEqual(views))
				{
					itemsControl.Items.Clear();
					views.ForEach(v => itemsControl.Items.Add(v));
				}
				if (itemsControl is System.Windows.Controls.Primitives.Selector selector)
				{
					selector.SelectedItem = region.ActiveView;
				}
			}
		}
	}
}
