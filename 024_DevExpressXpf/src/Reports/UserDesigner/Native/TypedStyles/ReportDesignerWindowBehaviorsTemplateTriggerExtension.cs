/*
 * Gives ReportDesignerWindowBehaviorsTemplate a trigger extension that adds nothing to its
 * ContentControlTriggerExtension members.
 */
using System.Windows;
using System.Windows.Controls.TypedStyles;
using DevExpress.Xpf.TypedStyles;
using System.Windows.Markup;

namespace DevExpress.Xpf.Reports.UserDesigner.Native.TypedStyles {
    public class ReportDesignerWindowBehaviorsTemplateTriggerExtension : ContentControlTriggerExtension {
    }
}
