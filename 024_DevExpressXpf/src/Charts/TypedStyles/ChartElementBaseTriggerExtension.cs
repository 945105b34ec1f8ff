/*
 * An empty chart trigger base under ControlTriggerExtension; several chart trigger extensions
 * derive from it.
 */
using System.Windows.Controls.TypedStyles;

namespace DevExpress.Xpf.Charts.TypedStyles {
    public class ChartElementBaseTriggerExtension : ControlTriggerExtension {
    }
}
