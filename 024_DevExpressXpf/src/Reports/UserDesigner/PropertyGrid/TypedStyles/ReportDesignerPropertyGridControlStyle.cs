/*
 * Exposes the dependency properties and one routed event of ReportDesignerPropertyGridControl as
 * typed members of a ControlStyle, with GetTargetType naming that control. Each value property
 * forwards to the control's static dependency property field. Reads go through the inherited
 * GetValue, which also receives the owner type, and writes go through SetValue. Each value
 * property also has a _Source twin of type MarkupExtension for the same dependency property,
 * backed by GetSource_ and SetSource, so a style can supply either a plain value or a markup
 * extension. Every member carries a DXTypedStyleDescriptionAttribute that names the control type
 * and the member it describes.
 */
using System;
using System.Windows;
using System.Windows.Controls.TypedStyles;
using DevExpress.Xpf.TypedStyles;
using DevExpress.Xpf.Reports.UserDesigner;
using System.Windows.Markup;

namespace DevExpress.Xpf.Reports.UserDesigner.PropertyGrid.TypedStyles {
    public class ReportDesignerPropertyGridControlStyle : ControlStyle {
        /// <summary>
        /// Returns the same ReportDesignerPropertyGridControl type that every attribute and
        /// GetValue call below names, so these must stay in step if the target changes.
        /// </summary>
        protected override Type GetTargetType() { return typeof(ReportDesignerPropertyGridControl); }

        /// <summary>
        /// Typed value for DataSources, a sequence of FieldListNodeBase; the getter casts through
        /// GetValue with the owner type, and the setter hands the value unchanged to SetValue.
        /// </summary>
        [DXTypedStyleDescriptionAttribute(typeof(ReportDesignerPropertyGridControl), "DataSources")]
		public System.Collections.Generic.IEnumerable<FieldList.FieldListNodeBase> DataSources {
			get { return GetValue<System.Collections.Generic.IEnumerable<FieldList.FieldListNodeBase>>(ReportDesignerPropertyGridControl.DataSourcesProperty, typeof(ReportDesignerPropertyGridControl)); }
			set { SetValue(ReportDesignerPropertyGridControl.DataSourcesProperty, value); }
		}
		/// <summary>
		/// Markup-extension form of the same DataSources dependency property; both members carry
		/// the same attribute name, so they describe one property.
		/// </summary>
		[DXTypedStyleDescriptionAttribute(typeof(ReportDesignerPropertyGridControl), "DataSources")]
		public MarkupExtension DataSources_Source {
			get { return GetSource_(ReportDesignerPropertyGridControl.DataSourcesProperty); }
			set { SetSource(ReportDesignerPropertyGridControl.DataSourcesProperty, value); }
		}
		
        /// <summary>
        /// FieldListNodes has the same element type as DataSources but maps to its own
        /// FieldListNodesProperty, so the two stay independent.
        /// </summary>
        [DXTypedStyleDescriptionAttribute(typeof(ReportDesignerPropertyGridControl), "FieldListNodes")]
		public System.Collections.Generic.IEnumerable<FieldList.FieldListNodeBase> FieldListNodes {
			get { return GetValue<System.Collections.Generic.IEnumerable<FieldList.FieldListNodeBase>>(ReportDesignerPropertyGridControl.FieldListNodesProperty, typeof(ReportDesignerPropertyGridControl)); }
			set { SetValue(ReportDesignerPropertyGridControl.FieldListNodesProperty, value); }
		}
		/// <summary>
		/// Markup-extension form of FieldListNodes, stored against FieldListNodesProperty through
		/// SetSource.
		/// </summary>
		[DXTypedStyleDescriptionAttribute(typeof(ReportDesignerPropertyGridControl), "FieldListNodes")]
		public MarkupExtension FieldListNodes_Source {
			get { return GetSource_(ReportDesignerPropertyGridControl.FieldListNodesProperty); }
			set { SetSource(ReportDesignerPropertyGridControl.FieldListNodesProperty, value); }
		}
		
        /// <summary>
        /// Items is a sequence of IReportExplorerItem, and SelectedItem below holds a single value
        /// of that same interface type.
        /// </summary>
        [DXTypedStyleDescriptionAttribute(typeof(ReportDesignerPropertyGridControl), "Items")]
		public System.Collections.Generic.IEnumerable<ReportExplorer.IReportExplorerItem> Items {
			get { return GetValue<System.Collections.Generic.IEnumerable<ReportExplorer.IReportExplorerItem>>(ReportDesignerPropertyGridControl.ItemsProperty, typeof(ReportDesignerPropertyGridControl)); }
			set { SetValue(ReportDesignerPropertyGridControl.ItemsProperty, value); }
		}
		[DXTypedStyleDescriptionAttribute(typeof(ReportDesignerPropertyGridControl), "Items")]
		public MarkupExtension Items_Source {
			get { return GetSource_(ReportDesignerPropertyGridControl.ItemsProperty); }
			set { SetSource(ReportDesignerPropertyGridControl.ItemsProperty, value); }
		}
		
        /// <summary>
        /// Takes a DataTemplate value for MessageBoxServiceTemplateProperty; the _Source twin below
        /// accepts a markup extension in its place.
        /// </summary>
        [DXTypedStyleDescriptionAttribute(typeof(ReportDesignerPropertyGridControl), "MessageBoxServiceTemplate")]
		public DataTemplate MessageBoxServiceTemplate {
			get { return GetValue<DataTemplate>(ReportDesignerPropertyGridControl.MessageBoxServiceTemplateProperty, typeof(ReportDesignerPropertyGridControl)); }
			set { SetValue(ReportDesignerPropertyGridControl.MessageBoxServiceTemplateProperty, value); }
		}
		[DXTypedStyleDescriptionAttribute(typeof(ReportDesignerPropertyGridControl), "MessageBoxServiceTemplate")]
		public MarkupExtension MessageBoxServiceTemplate_Source {
			get { return GetSource_(ReportDesignerPropertyGridControl.MessageBoxServiceTemplateProperty); }
			set { SetSource(ReportDesignerPropertyGridControl.MessageBoxServiceTemplateProperty, value); }
		}
		
        /// <summary>
        /// Single IReportExplorerItem value stored under SelectedItemProperty.
        /// </summary>
        [DXTypedStyleDescriptionAttribute(typeof(ReportDesignerPropertyGridControl), "SelectedItem")]
		public ReportExplorer.IReportExplorerItem SelectedItem {
			get { return GetValue<ReportExplorer.IReportExplorerItem>(ReportDesignerPropertyGridControl.SelectedItemProperty, typeof(ReportDesignerPropertyGridControl)); }
			set { SetValue(ReportDesignerPropertyGridControl.SelectedItemProperty, value); }
		}
		[DXTypedStyleDescriptionAttribute(typeof(ReportDesignerPropertyGridControl), "SelectedItem")]
		public MarkupExtension SelectedItem_Source {
			get { return GetSource_(ReportDesignerPropertyGridControl.SelectedItemProperty); }
			set { SetSource(ReportDesignerPropertyGridControl.SelectedItemProperty, value); }
		}
		
        /// <summary>
        /// Typed as object, so GetValue&lt;object&gt; imposes no narrower type on
        /// SelectedObjectModel here.
        /// </summary>
        [DXTypedStyleDescriptionAttribute(typeof(ReportDesignerPropertyGridControl), "SelectedObjectModel")]
		public object SelectedObjectModel {
			get { return GetValue<object>(ReportDesignerPropertyGridControl.SelectedObjectModelProperty, typeof(ReportDesignerPropertyGridControl)); }
			set { SetValue(ReportDesignerPropertyGridControl.SelectedObjectModelProperty, value); }
		}
		[DXTypedStyleDescriptionAttribute(typeof(ReportDesignerPropertyGridControl), "SelectedObjectModel")]
		public MarkupExtension SelectedObjectModel_Source {
			get { return GetSource_(ReportDesignerPropertyGridControl.SelectedObjectModelProperty); }
			set { SetSource(ReportDesignerPropertyGridControl.SelectedObjectModelProperty, value); }
		}
		
        /// <summary>
        /// PrimarySelection is also typed as object and maps to PrimarySelectionProperty.
        /// </summary>
        [DXTypedStyleDescriptionAttribute(typeof(ReportDesignerPropertyGridControl), "PrimarySelection")]
		public object PrimarySelection {
			get { return GetValue<object>(ReportDesignerPropertyGridControl.PrimarySelectionProperty, typeof(ReportDesignerPropertyGridControl)); }
			set { SetValue(ReportDesignerPropertyGridControl.PrimarySelectionProperty, value); }
		}
		[DXTypedStyleDescriptionAttribute(typeof(ReportDesignerPropertyGridControl), "PrimarySelection")]
		public MarkupExtension PrimarySelection_Source {
			get { return GetSource_(ReportDesignerPropertyGridControl.PrimarySelectionProperty); }
			set { SetSource(ReportDesignerPropertyGridControl.PrimarySelectionProperty, value); }
		}
		
        /// <summary>
        /// Holds an XtraReport under ReportProperty, read back through GetValue&lt;XtraReport&gt;.
        /// </summary>
        [DXTypedStyleDescriptionAttribute(typeof(ReportDesignerPropertyGridControl), "Report")]
		public DevExpress.XtraReports.UI.XtraReport Report {
			get { return GetValue<DevExpress.XtraReports.UI.XtraReport>(ReportDesignerPropertyGridControl.ReportProperty, typeof(ReportDesignerPropertyGridControl)); }
			set { SetValue(ReportDesignerPropertyGridControl.ReportProperty, value); }
		}
		[DXTypedStyleDescriptionAttribute(typeof(ReportDesignerPropertyGridControl), "Report")]
		public MarkupExtension Report_Source {
			get { return GetSource_(ReportDesignerPropertyGridControl.ReportProperty); }
			set { SetSource(ReportDesignerPropertyGridControl.ReportProperty, value); }
		}
		
		/// <summary>
		/// Routes add and remove to the control's InstalledPrintersErrorEvent through AddHandler
		/// and RemoveHandler; it is the only member here without a _Source twin.
		/// </summary>
		[DXTypedStyleDescriptionAttribute(typeof(ReportDesignerPropertyGridControl), "InstalledPrintersError")]
		public event EventHandler<ReportDesignerPropertyGridErrorEventArgs> InstalledPrintersError {
			add { AddHandler(ReportDesignerPropertyGridControl.InstalledPrintersErrorEvent, value); }
			remove { RemoveHandler(ReportDesignerPropertyGridControl.InstalledPrintersErrorEvent, value); }
		}
    }
}
