/*
 * Exposes ReportDesignerPropertyGridControl's dependency properties as typed members of a
 * ControlTriggerExtension. Each property forwards to the control's static dependency property
 * field. Reads call the inherited GetValue with the owner type, and writes call SetValue. It
 * repeats the value properties of ReportDesignerPropertyGridControlStyle in the same order. It has
 * no GetTargetType override, no MarkupExtension _Source members and no InstalledPrintersError
 * event.
 */
using System.Windows;
using System.Windows.Controls.TypedStyles;
using DevExpress.Xpf.TypedStyles;
using DevExpress.Xpf.Reports.UserDesigner;
using System.Windows.Markup;

namespace DevExpress.Xpf.Reports.UserDesigner.PropertyGrid.TypedStyles {
    public class ReportDesignerPropertyGridControlTriggerExtension : ControlTriggerExtension {

        /// <summary>
        /// Sequence of FieldListNodeBase mapped to DataSourcesProperty, read with the owner type.
        /// </summary>
        [DXTypedStyleDescriptionAttribute(typeof(ReportDesignerPropertyGridControl), "DataSources")]
		public System.Collections.Generic.IEnumerable<FieldList.FieldListNodeBase> DataSources {
			get { return GetValue<System.Collections.Generic.IEnumerable<FieldList.FieldListNodeBase>>(ReportDesignerPropertyGridControl.DataSourcesProperty, typeof(ReportDesignerPropertyGridControl)); }
			set { SetValue(ReportDesignerPropertyGridControl.DataSourcesProperty, value); }
		}
		
        /// <summary>
        /// Same element type as DataSources but a separate FieldListNodesProperty key.
        /// </summary>
        [DXTypedStyleDescriptionAttribute(typeof(ReportDesignerPropertyGridControl), "FieldListNodes")]
		public System.Collections.Generic.IEnumerable<FieldList.FieldListNodeBase> FieldListNodes {
			get { return GetValue<System.Collections.Generic.IEnumerable<FieldList.FieldListNodeBase>>(ReportDesignerPropertyGridControl.FieldListNodesProperty, typeof(ReportDesignerPropertyGridControl)); }
			set { SetValue(ReportDesignerPropertyGridControl.FieldListNodesProperty, value); }
		}
		
        /// <summary>
        /// Sequence of IReportExplorerItem mapped to ItemsProperty.
        /// </summary>
        [DXTypedStyleDescriptionAttribute(typeof(ReportDesignerPropertyGridControl), "Items")]
		public System.Collections.Generic.IEnumerable<ReportExplorer.IReportExplorerItem> Items {
			get { return GetValue<System.Collections.Generic.IEnumerable<ReportExplorer.IReportExplorerItem>>(ReportDesignerPropertyGridControl.ItemsProperty, typeof(ReportDesignerPropertyGridControl)); }
			set { SetValue(ReportDesignerPropertyGridControl.ItemsProperty, value); }
		}
		
        /// <summary>
        /// DataTemplate value mapped to MessageBoxServiceTemplateProperty.
        /// </summary>
        [DXTypedStyleDescriptionAttribute(typeof(ReportDesignerPropertyGridControl), "MessageBoxServiceTemplate")]
		public DataTemplate MessageBoxServiceTemplate {
			get { return GetValue<DataTemplate>(ReportDesignerPropertyGridControl.MessageBoxServiceTemplateProperty, typeof(ReportDesignerPropertyGridControl)); }
			set { SetValue(ReportDesignerPropertyGridControl.MessageBoxServiceTemplateProperty, value); }
		}
		
        /// <summary>
        /// Single IReportExplorerItem mapped to SelectedItemProperty.
        /// </summary>
        [DXTypedStyleDescriptionAttribute(typeof(ReportDesignerPropertyGridControl), "SelectedItem")]
		public ReportExplorer.IReportExplorerItem SelectedItem {
			get { return GetValue<ReportExplorer.IReportExplorerItem>(ReportDesignerPropertyGridControl.SelectedItemProperty, typeof(ReportDesignerPropertyGridControl)); }
			set { SetValue(ReportDesignerPropertyGridControl.SelectedItemProperty, value); }
		}
		
        /// <summary>
        /// Typed as object, so any value passes through to SelectedObjectModelProperty.
        /// </summary>
        [DXTypedStyleDescriptionAttribute(typeof(ReportDesignerPropertyGridControl), "SelectedObjectModel")]
		public object SelectedObjectModel {
			get { return GetValue<object>(ReportDesignerPropertyGridControl.SelectedObjectModelProperty, typeof(ReportDesignerPropertyGridControl)); }
			set { SetValue(ReportDesignerPropertyGridControl.SelectedObjectModelProperty, value); }
		}
		
        /// <summary>
        /// Also typed as object, mapped to PrimarySelectionProperty.
        /// </summary>
        [DXTypedStyleDescriptionAttribute(typeof(ReportDesignerPropertyGridControl), "PrimarySelection")]
		public object PrimarySelection {
			get { return GetValue<object>(ReportDesignerPropertyGridControl.PrimarySelectionProperty, typeof(ReportDesignerPropertyGridControl)); }
			set { SetValue(ReportDesignerPropertyGridControl.PrimarySelectionProperty, value); }
		}
		
        /// <summary>
        /// XtraReport value mapped to ReportProperty.
        /// </summary>
        [DXTypedStyleDescriptionAttribute(typeof(ReportDesignerPropertyGridControl), "Report")]
		public DevExpress.XtraReports.UI.XtraReport Report {
			get { return GetValue<DevExpress.XtraReports.UI.XtraReport>(ReportDesignerPropertyGridControl.ReportProperty, typeof(ReportDesignerPropertyGridControl)); }
			set { SetValue(ReportDesignerPropertyGridControl.ReportProperty, value); }
		}
    }
}
