/*
 * Exposes ReportDesignerToolboxControl's SelectedTool and Tools as typed members of a
 * ControlTriggerExtension. It matches the toolbox style's value properties but has no _Source
 * members.
 */
using System.Windows;
using System.Windows.Controls.TypedStyles;
using DevExpress.Xpf.TypedStyles;
using System.Windows.Markup;

namespace DevExpress.Xpf.Reports.UserDesigner.Toolbox.TypedStyles {
    public class ReportDesignerToolboxControlTriggerExtension : ControlTriggerExtension {

        /// <summary>
        /// Reads and writes SelectedToolProperty as a ToolViewModel, passing the owner type on
        /// reads.
        /// </summary>
        [DXTypedStyleDescriptionAttribute(typeof(ReportDesignerToolboxControl), "SelectedTool")]
		public ToolViewModel SelectedTool {
			get { return GetValue<ToolViewModel>(ReportDesignerToolboxControl.SelectedToolProperty, typeof(ReportDesignerToolboxControl)); }
			set { SetValue(ReportDesignerToolboxControl.SelectedToolProperty, value); }
		}
		
        /// <summary>
        /// Reads and writes ToolsProperty as a sequence of ToolViewModel.
        /// </summary>
        [DXTypedStyleDescriptionAttribute(typeof(ReportDesignerToolboxControl), "Tools")]
		public System.Collections.Generic.IEnumerable<ToolViewModel> Tools {
			get { return GetValue<System.Collections.Generic.IEnumerable<ToolViewModel>>(ReportDesignerToolboxControl.ToolsProperty, typeof(ReportDesignerToolboxControl)); }
			set { SetValue(ReportDesignerToolboxControl.ToolsProperty, value); }
		}
    }
}
