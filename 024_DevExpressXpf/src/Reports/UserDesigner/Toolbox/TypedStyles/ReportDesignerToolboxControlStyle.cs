/*
 * Exposes ReportDesignerToolboxControl's SelectedTool and Tools dependency properties as typed
 * members of a ControlStyle. Each one has a plain value property that forwards through GetValue
 * and SetValue. Each also has a _Source twin that stores a MarkupExtension for the same dependency
 * property through GetSource_ and SetSource.
 */
using System;
using System.Windows;
using System.Windows.Controls.TypedStyles;
using DevExpress.Xpf.TypedStyles;
using System.Windows.Markup;

namespace DevExpress.Xpf.Reports.UserDesigner.Toolbox.TypedStyles {
    public class ReportDesignerToolboxControlStyle : ControlStyle {
        protected override Type GetTargetType() { return typeof(ReportDesignerToolboxControl); }

        /// <summary>
        /// Single ToolViewModel stored under SelectedToolProperty; its getter passes the owner type
        /// to GetValue.
        /// </summary>
        [DXTypedStyleDescriptionAttribute(typeof(ReportDesignerToolboxControl), "SelectedTool")]
		public ToolViewModel SelectedTool {
			get { return GetValue<ToolViewModel>(ReportDesignerToolboxControl.SelectedToolProperty, typeof(ReportDesignerToolboxControl)); }
			set { SetValue(ReportDesignerToolboxControl.SelectedToolProperty, value); }
		}
		[DXTypedStyleDescriptionAttribute(typeof(ReportDesignerToolboxControl), "SelectedTool")]
		public MarkupExtension SelectedTool_Source {
			get { return GetSource_(ReportDesignerToolboxControl.SelectedToolProperty); }
			set { SetSource(ReportDesignerToolboxControl.SelectedToolProperty, value); }
		}
		
        /// <summary>
        /// Sequence of the same ToolViewModel type, stored under ToolsProperty, separate from
        /// SelectedTool.
        /// </summary>
        [DXTypedStyleDescriptionAttribute(typeof(ReportDesignerToolboxControl), "Tools")]
		public System.Collections.Generic.IEnumerable<ToolViewModel> Tools {
			get { return GetValue<System.Collections.Generic.IEnumerable<ToolViewModel>>(ReportDesignerToolboxControl.ToolsProperty, typeof(ReportDesignerToolboxControl)); }
			set { SetValue(ReportDesignerToolboxControl.ToolsProperty, value); }
		}
		[DXTypedStyleDescriptionAttribute(typeof(ReportDesignerToolboxControl), "Tools")]
		public MarkupExtension Tools_Source {
			get { return GetSource_(ReportDesignerToolboxControl.ToolsProperty); }
			set { SetSource(ReportDesignerToolboxControl.ToolsProperty, value); }
		}
    }
}
