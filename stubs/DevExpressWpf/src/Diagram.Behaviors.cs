// Stand-in for DevExpress WPF: the behaviors attached to an element (DevExpress.Mvvm.UI.Interactivity), the diagram's data binding behavior with its item events, the diagram's undo switch and item deleting event (DevExpress.Xpf.Diagram); the behavior hands its events to the handlers set in markup, it generates no items itself.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Windows;
using System.Windows.Markup;
using DevExpress.Mvvm.UI.Interactivity;
using DevExpress.Xpf.Diagram;

[assembly: XmlnsDefinition("http://schemas.devexpress.com/winfx/2008/xaml/mvvm", "DevExpress.Mvvm.UI.Interactivity")]
[assembly: XmlnsDefinition("http://schemas.devexpress.com/winfx/2008/xaml/mvvm", "DevExpress.Mvvm.UI")]
[assembly: XmlnsDefinition("http://schemas.devexpress.com/winfx/2008/xaml/diagram", "DevExpress.Xpf.Diagram")]

namespace DevExpress.Mvvm.UI.Interactivity
{
	public abstract class Behavior : DependencyObject
	{
		public DependencyObject AssociatedObject { get; private set; }

		public void Attach(DependencyObject obj)
		{
			AssociatedObject = obj;
			OnAttached();
		}

		public void Detach()
		{
			OnDetaching();
			AssociatedObject = null;
		}

		protected virtual void OnAttached()
		{
		}

		protected virtual void OnDetaching()
		{
		}
	}

	public abstract class Behavior<T> : Behavior where T : DependencyObject
	{
		public new T AssociatedObject => (T)base.AssociatedObject;
	}

	public class BehaviorCollection : ObservableCollection<Behavior>
	{
		private readonly DependencyObject _owner;

		public BehaviorCollection(DependencyObject owner)
		{
			_owner = owner;
		}

		protected override void OnCollectionChanged(NotifyCollectionChangedEventArgs e)
		{
			if (e.OldItems != null)
			{
				foreach (Behavior behavior in e.OldItems)
				{
					behavior.Detach();
				}
			}
			if (e.NewItems != null)
			{
				foreach (Behavior behavior in e.NewItems)
				{
					behavior.Attach(_owner);
				}
			}
			base.OnCollectionChanged(e);
		}
	}

	public static class Interaction
	{
		public static readonly DependencyProperty BehaviorsProperty = DependencyProperty.RegisterAttached("BehaviorsInternal", typeof(BehaviorCollection), typeof(Interaction), new PropertyMetadata(null));

		public static BehaviorCollection GetBehaviors(DependencyObject d)
		{
			BehaviorCollection behaviors = (BehaviorCollection)d.GetValue(BehaviorsProperty);
			if (behaviors == null)
			{
				behaviors = new BehaviorCollection(d);
				d.SetValue(BehaviorsProperty, behaviors);
			}
			return behaviors;
		}
	}
}

namespace DevExpress.Xpf.Diagram
{
	public partial class DiagramControl
	{
		public bool AllowUndoRedo { get; set; } = true;

		public event EventHandler<DiagramItemsDeletingEventArgs> ItemsDeleting;
	}

	public class DiagramDiagramConnectorAddingEventArgs : EventArgs
	{
		public DiagramDiagramConnectorAddingEventArgs(DiagramConnector connector)
		{
			Connector = connector;
		}

		public DiagramConnector Connector { get; }

		public object DataItem { get; set; }

		public bool Cancel { get; set; }
	}

	public class DiagramDiagramItemAddingEventArgs : EventArgs
	{
		public DiagramDiagramItemAddingEventArgs(DiagramItem item)
		{
			Item = item;
		}

		public DiagramItem Item { get; }

		public object DataItem { get; set; }

		public bool Cancel { get; set; }
	}

	public class DiagramCustomLayoutItemsEventArgs : EventArgs
	{
		public bool Handled { get; set; }
	}

	public class DiagramItemsGeneratedEventArgs : EventArgs
	{
		public DiagramItemsGeneratedEventArgs(IEnumerable<DiagramItem> generatedItems)
		{
			GeneratedItems = generatedItems;
		}

		public IEnumerable<DiagramItem> GeneratedItems { get; }
	}

	public class DiagramDataBindingBehavior : Behavior<DiagramControl>
	{
		public event EventHandler<DiagramDiagramConnectorAddingEventArgs> DiagramConnectorAdding;

		public event EventHandler<DiagramDiagramItemAddingEventArgs> DiagramItemAdding;

		public event EventHandler<DiagramCustomLayoutItemsEventArgs> CustomLayoutItems;

		public event EventHandler<DiagramGenerateItemEventArgs> GenerateItem;

		public event EventHandler<DiagramGenerateConnectorEventArgs> GenerateConnector;

		public event EventHandler<DiagramItemsGeneratedEventArgs> ItemsGenerated;
	}
}
