/*
 * Empty trigger extension whose role here is to be the base class of
 * SeriesPointRotationActionTriggerExtension.
 */
using DevExpress.Xpf.Core;
using DevExpress.Xpf.Charts;
using System.Windows.Media.Animation;
using System.Windows;

namespace DevExpress.Xpf.Charts.TypedStyles {
    public class SeriesPointAnimationActionTriggerExtension : ChartElementTriggerExtension {
    }
}
