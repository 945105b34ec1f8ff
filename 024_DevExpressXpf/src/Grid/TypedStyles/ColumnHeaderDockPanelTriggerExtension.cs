/*
 * Exposes ColumnHeaderDockPanel's ContainerAlignment and ContentMargin as typed setters on a panel
 * trigger. Each reads through GetValue<T> with ColumnHeaderDockPanel as owner and writes through
 * SetValue, and unlike BaseColumnStyle there are no _Source members.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.TypedStyles;
using DevExpress.Xpf.TypedStyles;
namespace DevExpress.Xpf.Grid.TypedStyles {
	public class ColumnHeaderDockPanelTriggerExtension : PanelTriggerExtension {
		[DXTypedStyleDescription(typeof(ColumnHeaderDockPanel), "ContainerAlignment")]
		public System.Windows.HorizontalAlignment ContainerAlignment { get { return GetValue<System.Windows.HorizontalAlignment>(ColumnHeaderDockPanel.ContainerAlignmentProperty, typeof(ColumnHeaderDockPanel)); } set { SetValue(ColumnHeaderDockPanel.ContainerAlignmentProperty, value); } }
		/// <summary>
		/// Thickness is a struct, so one assignment sets all four sides of the margin together.
		/// </summary>
		[DXTypedStyleDescription(typeof(ColumnHeaderDockPanel), "ContentMargin")]
		public System.Windows.Thickness ContentMargin { get { return GetValue<System.Windows.Thickness>(ColumnHeaderDockPanel.ContentMarginProperty, typeof(ColumnHeaderDockPanel)); } set { SetValue(ColumnHeaderDockPanel.ContentMarginProperty, value); } }
	}
}
