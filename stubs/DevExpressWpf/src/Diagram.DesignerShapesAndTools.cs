// Stand-in for DevExpress WPF: the diagram designer (DevExpress.Xpf.Diagram, DevExpress.Diagram.Core) with its shapes, connectors, stencils, tools, item events and localizer, the bar button item (DevExpress.Xpf.Bars), the layout panel (DevExpress.Xpf.Docking), the search control (DevExpress.Xpf.Editors) and the layout tree helper (DevExpress.Mvvm.UI); the diagram keeps its items in a list, raises its item events when they are added or removed and finds the item under a point; nothing is drawn beyond the plain controls.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using DevExpress.Diagram.Core;
using DevExpress.Xpf.Bars;
using DevExpress.Xpf.Diagram;

namespace DevExpress.Diagram.Core
{
	public enum DiagramActionStage
	{
		Started,
		Continue,
		Finished,
		Canceled
	}

	public enum ItemsChangedAction
	{
		Added,
		Removed
	}

	public enum ConnectorPointType
	{
		BeginPoint,
		EndPoint
	}

	public enum ConnectionElementState
	{
		Visible,
		Hidden
	}

	public enum ItemsActionKind
	{
		CopySelection,
		CutSelection,
		Delete
	}

	public class ShapeKey
	{
		public ShapeKey()
		{
		}

		public ShapeKey(string name)
		{
			Name = name;
		}

		public string Name { get; set; }
	}

	public class ShapeTemplate : DependencyObject
	{
		public Size DefaultSize { get; set; } = new Size(100.0, 75.0);
	}

	public class ShapeDescription
	{
		public ShapeDescription(string id, string name, Size defaultSize)
		{
			Id = id;
			Name = name;
			DefaultSize = defaultSize;
		}

		public string Id { get; }

		public string Name { get; }

		public Size DefaultSize { get; }
	}

	public class DiagramStencil
	{
		private readonly Dictionary<string, ShapeDescription> _shapes;

		private DiagramStencil(string id, string name, Dictionary<string, ShapeDescription> shapes, bool isVisible)
		{
			Id = id;
			Name = name;
			_shapes = shapes;
			IsVisible = isVisible;
		}

		public string Id { get; }

		public string Name { get; }

		public bool IsVisible { get; }

		public static DiagramStencil Create(string id, string name, IDictionary<ShapeKey, ShapeTemplate> shapes, Func<string, string> getShapeName, bool isVisible)
		{
			return new DiagramStencil(id, name, shapes.ToDictionary(s => s.Key.Name, s => new ShapeDescription(s.Key.Name, getShapeName(s.Key.Name), s.Value.DefaultSize)), isVisible);
		}

		public ShapeDescription GetShape(string shapeName)
		{
			return shapeName != null && _shapes.TryGetValue(shapeName, out ShapeDescription shape) ? shape : null;
		}
	}

	public static class DiagramToolboxRegistrator
	{
		private static readonly Dictionary<string, DiagramStencil> _stencils = new Dictionary<string, DiagramStencil>();

		public static void RegisterStencil(DiagramStencil stencil)
		{
			_stencils[stencil.Id] = stencil;
		}

		public static DiagramStencil GetStencil(string id)
		{
			return _stencils.TryGetValue(id, out DiagramStencil stencil) ? stencil : null;
		}
	}

	public static class DiagramCommandsBase
	{
		public static readonly ICommand PrintCommand = new RoutedCommand();
		public static readonly ICommand ExportDiagramCommand = new RoutedCommand();
		public static readonly ICommand SaveFileCommand = new RoutedCommand();
		public static readonly ICommand SaveFileAsCommand = new RoutedCommand();
		public static readonly ICommand RotateCommand = new RoutedCommand();
		public static readonly ICommand NewFileCommand = new RoutedCommand();
		public static readonly ICommand OpenFileCommand = new RoutedCommand();
		public static readonly ICommand ToggleFontItalicCommand = new RoutedCommand();
		public static readonly ICommand ToggleFontBoldCommand = new RoutedCommand();
		public static readonly ICommand ToggleFontStrikethroughCommand = new RoutedCommand();
		public static readonly ICommand ToggleFontUnderlineCommand = new RoutedCommand();
		public static readonly ICommand ExportToPdfCommand = new RoutedCommand();
		public static readonly ICommand ExportToSvgCommand = new RoutedCommand();
		public static readonly ICommand IncreaseFontSizeCommand = new RoutedCommand();
		public static readonly ICommand ShowPrintPreviewCommand = new RoutedCommand();
		public static readonly ICommand CopyCommand = new RoutedCommand();
		public static readonly ICommand CutCommand = new RoutedCommand();
		public static readonly ICommand PasteCommand = new RoutedCommand();
		public static readonly ICommand SelectAllCommand = new RoutedCommand();
	}

	public class DiagramHotKeys
	{
		private readonly HashSet<ICommand> _clearedCommands = new HashSet<ICommand>();

		public void ClearHotKeys(ICommand command)
		{
			_clearedCommands.Add(command);
		}
	}

	public class DiagramCommands
	{
		public DiagramHotKeys HotKeys { get; } = new DiagramHotKeys();

		public void RegisterHotKeys(Action<DiagramHotKeys> registerHotKeys)
		{
			registerHotKeys(HotKeys);
		}
	}

	public class DiagramTool
	{
	}

	public class PointerTool : DiagramTool
	{
	}

	public class ConnectorTool : DiagramTool
	{
	}

	public class ConnectionPointState
	{
		public ConnectionElementState State { get; set; }
	}
}

namespace DevExpress.Diagram.Core.Localization
{
	public enum DiagramControlStringId
	{
		ToolTitleStencilToolbarState
	}

	public class DiagramControlLocalizer : DevExpress.Utils.Localization.XtraLocalizer<DiagramControlStringId>
	{
		private static DiagramControlLocalizer _active;

		/// <summary>The localizer every diagram control reads its texts from; a default one until set.</summary>
		public static DiagramControlLocalizer Active
		{
			get => _active ??= new DiagramControlLocalizer();
			set => _active = value;
		}
	}
}

namespace DevExpress.Utils.Localization
{
	public abstract class XtraLocalizer<T>
	{
		private readonly Dictionary<T, string> _strings = new Dictionary<T, string>();

		protected XtraLocalizer()
		{
			PopulateStringTable();
		}

		protected virtual void PopulateStringTable()
		{
		}

		protected void AddString(T id, string text)
		{
			_strings[id] = text;
		}

		public string GetLocalizedString(T id)
		{
			return _strings.TryGetValue(id, out string text) ? text : id.ToString();
		}
	}
}

namespace DevExpress.Xpf.Bars
{
	public interface IBarManagerControllerAction
	{
	}

	public class BarButtonItem : FrameworkContentElement, IBarManagerControllerAction
	{
		public object Content { get; set; }

		public ICommand Command { get; set; }

		public object CommandParameter { get; set; }
	}
}

namespace DevExpress.Xpf.Docking
{
	public class LayoutPanel : ContentControl
	{
		public GridLength ItemWidth { get; set; }
	}
}

namespace DevExpress.Xpf.Editors
{
	public class SearchControl : TextBox
	{
	}
}

namespace DevExpress.Mvvm.UI
{
	public static class LayoutTreeHelper
	{
		public static IEnumerable<DependencyObject> GetVisualChildren(DependencyObject parent)
		{
			for (int i = 0; i < VisualTreeHelper.GetChildrenCount(parent); i++)
			{
				DependencyObject child = VisualTreeHelper.GetChild(parent, i);
				yield return child;
				foreach (DependencyObject descendant in GetVisualChildren(child))
				{
					yield return descendant;
				}
			}
		}
	}
}

namespace DevExpress.Xpf.Diagram
{
	public class DiagramItem : ContentControl
	{
		internal readonly List<DiagramConnector> AttachedConnectors = new List<DiagramConnector>();

		public Point Position { get; set; }

		public bool CanDelete { get; set; } = true;

		public bool CanEdit { get; set; } = true;

		public IEnumerable<DiagramConnector> IncomingConnectors => AttachedConnectors.Where(c => c.EndItem == this).ToList();

		public IEnumerable<DiagramConnector> OutgoingConnectors => AttachedConnectors.Where(c => c.BeginItem == this).ToList();

		public List<DiagramConnector> GetAttachedConnectors()
		{
			return AttachedConnectors.ToList();
		}
	}

	public class DiagramShape : DiagramItem
	{
		public ShapeDescription Shape { get; set; }
	}

	public class ArrowDescription
	{
	}

	public class DiagramConnector : DiagramItem
	{
		private DiagramItem _beginItem;
		private DiagramItem _endItem;

		public int BeginItemPointIndex { get; set; } = -1;

		public int EndItemPointIndex { get; set; } = -1;

		public ArrowDescription EndArrow { get; set; }

		public DiagramItem BeginItem
		{
			get => _beginItem;
			set
			{
				_beginItem?.AttachedConnectors.Remove(this);
				_beginItem = value;
				_beginItem?.AttachedConnectors.Add(this);
			}
		}

		public DiagramItem EndItem
		{
			get => _endItem;
			set
			{
				_endItem?.AttachedConnectors.Remove(this);
				_endItem = value;
				_endItem?.AttachedConnectors.Add(this);
			}
		}

		public void UpdateRoute()
		{
			if (BeginItem != null && EndItem != null)
			{
				Position = new Point(Math.Min(BeginItem.Position.X, EndItem.Position.X), Math.Min(BeginItem.Position.Y, EndItem.Position.Y));
			}
		}
	}

	public class DiagramToolboxControl : Control
	{
	}

	public class MovingItem
	{
		public MovingItem(DiagramItem item, Point oldDiagramPosition, Point newDiagramPosition)
		{
			Item = item;
			OldDiagramPosition = oldDiagramPosition;
			NewDiagramPosition = newDiagramPosition;
		}

		public DiagramItem Item { get; }

		public Point OldDiagramPosition { get; }

		public Point NewDiagramPosition { get; set; }
	}

	public class DiagramItemsChangedEventArgs : EventArgs
	{
		public DiagramItemsChangedEventArgs(ItemsChangedAction action, DiagramItem item)
		{
			Action = action;
			Item = item;
		}

		public ItemsChangedAction Action { get; }

		public DiagramItem Item { get; }
	}

	public class DiagramItemsDeletingEventArgs : EventArgs
	{
		public DiagramItemsDeletingEventArgs(IEnumerable<DiagramItem> items)
		{
			Items = items.ToList();
		}

		public IEnumerable<DiagramItem> Items { get; }

		public bool Cancel { get; set; }
	}

	public class DiagramItemsMovingEventArgs : EventArgs
	{
		public DiagramItemsMovingEventArgs(IEnumerable<MovingItem> items, DiagramActionStage stage)
		{
			Items = items.ToList();
			Stage = stage;
		}

		public IEnumerable<MovingItem> Items { get; }

		public DiagramActionStage Stage { get; }

		public bool Cancel { get; set; }
	}

	public class DiagramConnectionChangedEventArgs : EventArgs
	{
		public DiagramConnectionChangedEventArgs(DiagramConnector connector, ConnectorPointType connectorPointType, DiagramItem oldItem, DiagramItem newItem)
		{
			Connector = connector;
			ConnectorPointType = connectorPointType;
			OldItem = oldItem;
			NewItem = newItem;
		}

		public DiagramConnector Connector { get; }

		public ConnectorPointType ConnectorPointType { get; }

		public DiagramItem OldItem { get; }

		public DiagramItem NewItem { get; }
	}

	public class DiagramAddingNewItemEventArgs : EventArgs
	{
		public DiagramAddingNewItemEventArgs(DiagramItem item)
		{
			Item = item;
		}

		public DiagramItem Item { get; }

		public bool Cancel { get; set; }
	}

	public class DiagramQueryConnectionPointsEventArgs : EventArgs
	{
		public DiagramQueryConnectionPointsEventArgs(DiagramItem hoveredItem, DiagramItem oppositeItem, IList<ConnectionPointState> itemConnectionPointStates)
		{
			HoveredItem = hoveredItem;
			OppositeItem = oppositeItem;
			ItemConnectionPointStates = itemConnectionPointStates;
		}

		public DiagramItem HoveredItem { get; }

		public DiagramItem OppositeItem { get; }

		public IList<ConnectionPointState> ItemConnectionPointStates { get; }

		public ConnectionElementState ItemConnectionBorderState { get; set; }
	}

	public class DiagramQueryItemsActionEventArgs : EventArgs
	{
		public DiagramQueryItemsActionEventArgs(ItemsActionKind action)
		{
			Action = action;
		}

		public ItemsActionKind Action { get; }

		public bool Allow { get; set; } = true;
	}

	public class DiagramItemInitializingEventArgs : EventArgs
	{
		public DiagramItemInitializingEventArgs(DiagramItem item)
		{
			Item = item;
		}

		public DiagramItem Item { get; }
	}

	public class DiagramGenerateItemEventArgs : EventArgs
	{
		public DiagramGenerateItemEventArgs(object dataObject)
		{
			DataObject = dataObject;
		}

		public object DataObject { get; }

		public DiagramItem Item { get; set; }
	}

	public class DiagramGenerateConnectorEventArgs : EventArgs
	{
		public DiagramGenerateConnectorEventArgs(object dataObject, object from, object to)
		{
			DataObject = dataObject;
			From = from;
			To = to;
		}

		public object DataObject { get; }

		public object From { get; }

		public object To { get; }

		public DiagramConnector Connector { get; set; }
	}

	public partial class DiagramControl : Control
	{
		private readonly ObservableCollection<DiagramItem> _items = new ObservableCollection<DiagramItem>();

		public DiagramControl()
		{
			_items.CollectionChanged += OnItemsCollectionChanged;
		}

		public IList<DiagramItem> Items => _items;

		public DiagramItem PrimarySelection { get; set; }

		public DiagramTool ActiveTool { get; set; } = new PointerTool();

		public DiagramTool ConnectorTool { get; } = new ConnectorTool();

		public DiagramCommands Commands { get; } = new DiagramCommands();

		public IList<string> SelectedStencils { get; } = new List<string>();

		public Size PageSize { get; set; } = new Size(800.0, 600.0);

		public Point PointToDocument(Point point)
		{
			return point;
		}

		public DiagramItem CalcHitItem(Point point)
		{
			Point documentPoint = PointToDocument(point);
			return _items.LastOrDefault(i => new Rect(i.Position, new Size(i.Width, i.Height)).Contains(documentPoint));
		}

		protected virtual void OnItemsChanged(DiagramItemsChangedEventArgs e)
		{
		}

		protected virtual void OnItemsDeleting(DiagramItemsDeletingEventArgs e)
		{
			ItemsDeleting?.Invoke(this, e);
		}

		protected virtual void OnItemsMoving(DiagramItemsMovingEventArgs e)
		{
		}

		protected virtual void OnConnectionChanged(DiagramConnectionChangedEventArgs e)
		{
		}

		protected virtual void OnAddingNewItem(DiagramAddingNewItemEventArgs e)
		{
		}

		protected virtual void OnQueryConnectionPoints(DiagramQueryConnectionPointsEventArgs e)
		{
		}

		protected virtual void OnQueryItemsAction(DiagramQueryItemsActionEventArgs e)
		{
		}

		protected virtual void OnItemInitializing(DiagramItemInitializingEventArgs e)
		{
		}

		protected virtual IEnumerable<IBarManagerControllerAction> CreateContextMenu()
		{
			return Enumerable.Empty<IBarManagerControllerAction>();
		}

		protected virtual IEnumerable<IBarManagerControllerAction> CreateContextToolBar()
		{
			return Enumerable.Empty<IBarManagerControllerAction>();
		}

		private void OnItemsCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
		{
			if (e.NewItems != null)
			{
				foreach (DiagramItem item in e.NewItems)
				{
					OnItemInitializing(new DiagramItemInitializingEventArgs(item));
					OnItemsChanged(new DiagramItemsChangedEventArgs(ItemsChangedAction.Added, item));
				}
			}
			if (e.OldItems != null)
			{
				foreach (DiagramItem item in e.OldItems)
				{
					OnItemsChanged(new DiagramItemsChangedEventArgs(ItemsChangedAction.Removed, item));
				}
			}
		}
	}

	public class DiagramDesignerControl : DiagramControl
	{
	}
}
