/*
 * An empty level between ChartElementBaseTriggerExtension and AnnotationTriggerExtension.
 */
using System.Windows.Controls.TypedStyles;

namespace DevExpress.Xpf.Charts.TypedStyles {
    public class ChartElementTriggerExtension : ChartElementBaseTriggerExtension {
    }
}
