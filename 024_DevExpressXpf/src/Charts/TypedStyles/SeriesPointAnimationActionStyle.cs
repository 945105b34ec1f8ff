/*
 * Style for SeriesPointAnimationAction that adds no settings of its own; it only overrides
 * GetTargetType and serves as the base of SeriesPointRotationActionStyle.
 */
using System;
using DevExpress.Xpf.Core;
using DevExpress.Xpf.Charts;
using System.Windows.Media.Animation;
using System.Windows;
using DevExpress.Xpf.TypedStyles;
namespace DevExpress.Xpf.Charts.TypedStyles {
    public class SeriesPointAnimationActionStyle : ChartElementStyle {
        protected override Type GetTargetType() {
            return typeof(SeriesPointAnimationAction);
        }
    }
}
