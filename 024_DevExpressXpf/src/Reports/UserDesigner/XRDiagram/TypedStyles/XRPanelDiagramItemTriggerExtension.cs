/*
 * Adds one typed PanelText member for XRPanelDiagramItem to the
 * XRControlDiagramContainerTriggerExtension members; XRPanelDiagramItemStyle declares no matching
 * member.
 */
using System.Windows;
using System.Windows.Controls.TypedStyles;
using DevExpress.Xpf.TypedStyles;
using DevExpress.Xpf.Reports.UserDesigner.XRDiagram;
using System.Windows.Markup;

namespace DevExpress.Xpf.Reports.UserDesigner.XRDiagram.TypedStyles {
    public class XRPanelDiagramItemTriggerExtension : XRControlDiagramContainerTriggerExtension {

        /// <summary>
        /// String value for PanelTextProperty, read with XRPanelDiagramItem as the owner type.
        /// </summary>
        [DXTypedStyleDescriptionAttribute(typeof(XRPanelDiagramItem), "PanelText")]
		public string PanelText {
			get { return GetValue<string>(XRPanelDiagramItem.PanelTextProperty, typeof(XRPanelDiagramItem)); }
			set { SetValue(XRPanelDiagramItem.PanelTextProperty, value); }
		}
    }
}
