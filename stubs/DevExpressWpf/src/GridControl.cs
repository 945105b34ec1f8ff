// Stand-in for DevExpress WPF: the data grid (DevExpress.Xpf.Grid), its rows shown in a WPF list view with one column per grid column.
using System;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Markup;

namespace DevExpress.Xpf.Grid
{
	public enum MultiSelectMode
	{
		None,
		Row,
		MultipleRow,
		Cell
	}

	public enum AutoGenerateColumnsMode
	{
		None,
		AddNew,
		KeepOld,
		RemoveOld
	}

	public enum ShowFilterPanelMode
	{
		Default,
		ShowAlways,
		Never
	}

	public enum GridViewNavigationStyle
	{
		Row,
		Cell,
		None
	}

	public enum EditFormShowMode
	{
		None,
		Dialog,
		Inline,
		InlineHideRow
	}

	public enum MouseDownFocusMode
	{
		Default,
		None,
		FocusOnMouseDown,
		FocusOnMouseUp
	}

	public enum TotalSummaryPosition
	{
		None,
		Top,
		Bottom
	}

	public class RowData
	{
		public object Row { get; }

		public RowData(object row)
		{
			Row = row;
		}
	}

	public class GridCellData
	{
		public RowData RowData { get; }

		public object Data => RowData.Row;

		public GridCellData(object row)
		{
			RowData = new RowData(row);
		}
	}

	public class GridColumn : FrameworkContentElement
	{
		public static readonly DependencyProperty VisibleProperty = DependencyProperty.Register(nameof(Visible), typeof(bool), typeof(GridColumn), new PropertyMetadata(true, OnColumnChanged));

		public static readonly DependencyProperty HeaderProperty = DependencyProperty.Register(nameof(Header), typeof(object), typeof(GridColumn), new PropertyMetadata(null, OnColumnChanged));

		public static readonly DependencyProperty WidthProperty = DependencyProperty.Register(nameof(Width), typeof(double), typeof(GridColumn), new PropertyMetadata(double.NaN, OnColumnChanged));

		internal event EventHandler Changed;

		public string FieldName { get; set; }

		public object Header
		{
			get => GetValue(HeaderProperty);
			set => SetValue(HeaderProperty, value);
		}

		public double Width
		{
			get => (double)GetValue(WidthProperty);
			set => SetValue(WidthProperty, value);
		}

		public double MinWidth { get; set; }

		public bool Visible
		{
			get => (bool)GetValue(VisibleProperty);
			set => SetValue(VisibleProperty, value);
		}

		public bool AllowCharacterWrap { get; set; }

		public BindingBase Binding { get; set; }

		public DataTemplate CellTemplate { get; set; }

		private static void OnColumnChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			((GridColumn)d).Changed?.Invoke(d, EventArgs.Empty);
		}
	}

	public class TableView : Control
	{
		public ShowFilterPanelMode ShowFilterPanelMode { get; set; }

		public bool AllowEditing { get; set; } = true;

		public bool AllowSorting { get; set; } = true;

		public bool AllowColumnFiltering { get; set; } = true;

		public GridViewNavigationStyle NavigationStyle { get; set; }

		public bool FadeSelectionOnLostFocus { get; set; }

		public bool AllowDragDrop { get; set; }

		public bool AllowMoveColumnToDropArea { get; set; }

		public EditFormShowMode EditFormShowMode { get; set; }

		public double MouseMoveAutoScrollMargin { get; set; }

		public bool RowSelectionEnabled { get; set; }

		public bool HideElementsOnMouseButtonsActivation { get; set; }

		public bool HideElementsOnKeyboardActivation { get; set; }

		public MouseDownFocusMode MouseDownFocusMode { get; set; }

		public ControlTemplate ColumnChooserTemplate { get; set; }

		public bool AllowProportionalColumnSizes { get; set; }

		public bool AutoWidth { get; set; }

		public bool ShowGroupedColumns { get; set; }

		public bool ShowColumnHeaders { get; set; } = true;

		public bool ShowCheckBoxSelectorColumn { get; set; }

		public bool ShowFixedTotalSummary { get; set; }

		public bool ShowTotalSummaries { get; set; }

		public bool ShowVerticalLines { get; set; } = true;

		public bool ShowHorizontalLines { get; set; } = true;

		public bool ShowBorder { get; set; } = true;

		public ScrollBarVisibility VerticalScrollbarVisibility { get; set; } = ScrollBarVisibility.Auto;

		public TotalSummaryPosition TotalSummaryPosition { get; set; }

		public double LoadingDataRowMaxHeight { get; set; }

		public double DataRowMaxHeight { get; set; }

		public void BestFitColumns()
		{
			AutoWidth = false;
		}
	}

	[ContentProperty(nameof(Columns))]
	public class GridControl : ItemsControl
	{
		private sealed class RowToCellDataConverter : IValueConverter
		{
			public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
			{
				return new GridCellData(value);
			}

			public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
			{
				throw new NotSupportedException();
			}
		}

		private static readonly RowToCellDataConverter s_rowToCellDataConverter = new RowToCellDataConverter();

		public static readonly DependencyProperty ViewProperty = DependencyProperty.Register(nameof(View), typeof(TableView), typeof(GridControl), new PropertyMetadata(null, OnViewChanged));

		public static readonly DependencyProperty SelectedItemProperty = DependencyProperty.Register(nameof(SelectedItem), typeof(object), typeof(GridControl), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

		public ObservableCollection<GridColumn> Columns { get; } = new ObservableCollection<GridColumn>();

		public MultiSelectMode SelectionMode { get; set; }

		public AutoGenerateColumnsMode AutoGenerateColumns { get; set; } = AutoGenerateColumnsMode.AddNew;

		public bool EnableSmartColumnsGeneration { get; set; }

		public bool EnableColumnMoving { get; set; } = true;

		public bool EnableBandMoving { get; set; } = true;

		public bool ShowGroupPanel { get; set; } = true;

		public object SelectedItem
		{
			get => GetValue(SelectedItemProperty);
			set => SetValue(SelectedItemProperty, value);
		}

		public TableView View
		{
			get => (TableView)GetValue(ViewProperty);
			set => SetValue(ViewProperty, value);
		}

		public GridControl()
		{
			Columns.CollectionChanged += OnColumnsChanged;
			UpdateTemplate();
		}

		private static void OnViewChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			((GridControl)d).UpdateTemplate();
		}

		private void OnColumnsChanged(object sender, NotifyCollectionChangedEventArgs e)
		{
			if (e.OldItems != null)
			{
				foreach (GridColumn column in e.OldItems)
				{
					column.Changed -= OnColumnChanged;
					RemoveLogicalChild(column);
				}
			}
			if (e.NewItems != null)
			{
				foreach (GridColumn column in e.NewItems)
				{
					column.Changed += OnColumnChanged;
					AddLogicalChild(column);
				}
			}
			UpdateTemplate();
		}

		private void OnColumnChanged(object sender, EventArgs e)
		{
			UpdateTemplate();
		}

		private void UpdateTemplate()
		{
			GridView gridView = new GridView();
			TableView view = View;
			if (view != null && !view.ShowColumnHeaders)
			{
				gridView.ColumnHeaderContainerStyle = new Style(typeof(GridViewColumnHeader));
				gridView.ColumnHeaderContainerStyle.Setters.Add(new Setter(VisibilityProperty, Visibility.Collapsed));
			}
			foreach (GridColumn column in Columns.Where(c => c.Visible))
			{
				GridViewColumn gridViewColumn = new GridViewColumn
				{
					Header = column.Header ?? column.FieldName,
					Width = column.Width
				};
				if (column.CellTemplate != null)
				{
					FrameworkElementFactory presenter = new FrameworkElementFactory(typeof(ContentPresenter));
					presenter.SetBinding(ContentPresenter.ContentProperty, new Binding { Converter = s_rowToCellDataConverter });
					presenter.SetValue(ContentPresenter.ContentTemplateProperty, column.CellTemplate);
					gridViewColumn.CellTemplate = new DataTemplate { VisualTree = presenter };
				}
				else
				{
					gridViewColumn.DisplayMemberBinding = column.Binding ?? (string.IsNullOrEmpty(column.FieldName) ? null : new Binding(column.FieldName));
				}
				gridView.Columns.Add(gridViewColumn);
			}
			FrameworkElementFactory listView = new FrameworkElementFactory(typeof(ListView));
			listView.SetValue(ItemsSourceProperty, new TemplateBindingExtension(ItemsSourceProperty));
			listView.SetValue(ListView.ViewProperty, gridView);
			listView.SetBinding(System.Windows.Controls.Primitives.Selector.SelectedItemProperty, new Binding(nameof(SelectedItem)) { RelativeSource = RelativeSource.TemplatedParent, Mode = BindingMode.TwoWay });
			listView.SetValue(ScrollViewer.VerticalScrollBarVisibilityProperty, view?.VerticalScrollbarVisibility ?? ScrollBarVisibility.Auto);
			if (SelectionMode == MultiSelectMode.MultipleRow)
			{
				listView.SetValue(ListBox.SelectionModeProperty, System.Windows.Controls.SelectionMode.Extended);
			}
			Template = new ControlTemplate(typeof(GridControl)) { VisualTree = listView };
		}
	}
}
