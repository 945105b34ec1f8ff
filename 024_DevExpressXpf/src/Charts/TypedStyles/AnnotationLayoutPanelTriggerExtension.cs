/*
 * An empty subclass that declares no members beyond those inherited from PanelTriggerExtension.
 */
using System.Windows.Controls.TypedStyles;

namespace DevExpress.Xpf.Charts.TypedStyles {
    public class AnnotationLayoutPanelTriggerExtension : PanelTriggerExtension {
    }
}
