/*
 * Trigger extension for XRTableDiagramItem that adds nothing to XRDiagramListTriggerExtension's
 * members.
 */
using System.Windows;
using System.Windows.Controls.TypedStyles;
using DevExpress.Xpf.TypedStyles;
using DevExpress.Xpf.Reports.UserDesigner.XRDiagram;
using System.Windows.Markup;

namespace DevExpress.Xpf.Reports.UserDesigner.XRDiagram.TypedStyles {
    public class XRTableDiagramItemTriggerExtension : XRDiagramListTriggerExtension {
    }
}
