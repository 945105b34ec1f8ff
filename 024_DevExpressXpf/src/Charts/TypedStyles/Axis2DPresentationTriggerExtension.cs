/*
 * An empty subclass; every member comes from ChartElementBaseTriggerExtension.
 */
using System.Windows.Controls.TypedStyles;

namespace DevExpress.Xpf.Charts.TypedStyles {
    public class Axis2DPresentationTriggerExtension : ChartElementBaseTriggerExtension {
    }
}
