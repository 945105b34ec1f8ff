// Stand-in for DevExpress WPF: the tree list (DevExpress.Xpf.Grid), a WPF items control with its columns, selected item and view settings.
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;

[assembly: XmlnsDefinition("http://schemas.devexpress.com/winfx/2008/xaml/grid", "DevExpress.Xpf.Grid")]

namespace DevExpress.Xpf.Grid
{
	public enum ShowSearchPanelMode
	{
		Default,
		Always,
		Never
	}

	public enum TreeDerivationMode
	{
		Selfreference,
		ChildNodesSelector
	}

	public class TreeListColumn : FrameworkContentElement
	{
		public string FieldName { get; set; }
	}

	public class TreeListView : Control
	{
		public static readonly DependencyProperty TreeDerivationModeProperty = DependencyProperty.Register(nameof(TreeDerivationMode), typeof(TreeDerivationMode), typeof(TreeListView), new PropertyMetadata(TreeDerivationMode.Selfreference));

		public static readonly DependencyProperty ChildNodesPathProperty = DependencyProperty.Register(nameof(ChildNodesPath), typeof(string), typeof(TreeListView));

		public static readonly DependencyProperty ExpandStateFieldNameProperty = DependencyProperty.Register(nameof(ExpandStateFieldName), typeof(string), typeof(TreeListView));

		public static readonly DependencyProperty ShowSearchPanelModeProperty = DependencyProperty.Register(nameof(ShowSearchPanelMode), typeof(ShowSearchPanelMode), typeof(TreeListView), new PropertyMetadata(ShowSearchPanelMode.Default));

		public TreeDerivationMode TreeDerivationMode
		{
			get => (TreeDerivationMode)GetValue(TreeDerivationModeProperty);
			set => SetValue(TreeDerivationModeProperty, value);
		}

		public string ChildNodesPath
		{
			get => (string)GetValue(ChildNodesPathProperty);
			set => SetValue(ChildNodesPathProperty, value);
		}

		public string ExpandStateFieldName
		{
			get => (string)GetValue(ExpandStateFieldNameProperty);
			set => SetValue(ExpandStateFieldNameProperty, value);
		}

		public ShowSearchPanelMode ShowSearchPanelMode
		{
			get => (ShowSearchPanelMode)GetValue(ShowSearchPanelModeProperty);
			set => SetValue(ShowSearchPanelModeProperty, value);
		}
	}

	public class TreeListControl : ItemsControl
	{
		public static readonly DependencyProperty SelectedItemProperty = DependencyProperty.Register(nameof(SelectedItem), typeof(object), typeof(TreeListControl), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

		public static readonly DependencyProperty ViewProperty = DependencyProperty.Register(nameof(View), typeof(TreeListView), typeof(TreeListControl));

		public ObservableCollection<TreeListColumn> Columns { get; } = new ObservableCollection<TreeListColumn>();

		public object SelectedItem
		{
			get => GetValue(SelectedItemProperty);
			set => SetValue(SelectedItemProperty, value);
		}

		public TreeListView View
		{
			get => (TreeListView)GetValue(ViewProperty);
			set => SetValue(ViewProperty, value);
		}
	}
}
