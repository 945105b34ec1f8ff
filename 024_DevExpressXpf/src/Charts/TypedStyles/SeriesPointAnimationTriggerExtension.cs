/*
 * Trigger settings for SeriesPointAnimation: initial argument, value and rotation, the target
 * series point and the action collection. Each member forwards to the inherited GetValue and
 * SetValue with the matching SeriesPointAnimation dependency property and SeriesPointAnimation as
 * owner type. It builds on ChartAnimationTriggerExtension and declares no _Source members.
 */
using System.Windows.Markup;
using DevExpress.Xpf.Core;
using System.Windows;
using DevExpress.Xpf.Core.Native;
using DevExpress.Xpf.Core.Diagnostics;
using DevExpress.Xpf.Charts;
using DevExpress.Xpf.TypedStyles;
using System.ComponentModel;
namespace DevExpress.Xpf.Charts.TypedStyles {
    public class SeriesPointAnimationTriggerExtension : ChartAnimationTriggerExtension {
        /// <summary>
        /// The initial argument and value are double?, so null is a valid setting distinct from 0.
        /// GetValue is asked for the nullable type, and SetValue receives null unchanged.
        /// </summary>
        [DXTypedStyleDescription(typeof(SeriesPointAnimation), "InitialNumericalArgument"), Category("Behavior")]
        public double? InitialNumericalArgument {
            get { return GetValue<double?>(SeriesPointAnimation.InitialNumericalArgumentProperty, typeof(SeriesPointAnimation)); }
            set { SetValue(SeriesPointAnimation.InitialNumericalArgumentProperty, value); }
        }
        [DXTypedStyleDescription(typeof(SeriesPointAnimation), "InitialNumericalValue"), Category("Behavior")]
        public double? InitialNumericalValue {
            get { return GetValue<double?>(SeriesPointAnimation.InitialNumericalValueProperty, typeof(SeriesPointAnimation)); }
            set { SetValue(SeriesPointAnimation.InitialNumericalValueProperty, value); }
        }
        [DXTypedStyleDescription(typeof(SeriesPointAnimation), "InitialRotation"), Category("Behavior")]
        public AnimationRotation InitialRotation {
            get { return GetValue<AnimationRotation>(SeriesPointAnimation.InitialRotationProperty, typeof(SeriesPointAnimation)); }
            set { SetValue(SeriesPointAnimation.InitialRotationProperty, value); }
        }
        /// <summary>
        /// TargetSeriesPoint holds a SeriesPoint reference, passed to SetValue as is.
        /// </summary>
        [DXTypedStyleDescription(typeof(SeriesPointAnimation), "TargetSeriesPoint"), Category("Behavior")]
        public SeriesPoint TargetSeriesPoint {
            get { return GetValue<SeriesPoint>(SeriesPointAnimation.TargetSeriesPointProperty, typeof(SeriesPointAnimation)); }
            set { SetValue(SeriesPointAnimation.TargetSeriesPointProperty, value); }
        }

        /// <summary>
        /// Actions assigns a whole SeriesPointAnimationActionCollection through SetValue rather
        /// than adding items one by one.
        /// </summary>
        [DXTypedStyleDescription(typeof(SeriesPointAnimation), "Actions"), Category("Elements")]
        public  SeriesPointAnimationActionCollection Actions { get { return GetValue<SeriesPointAnimationActionCollection>(SeriesPointAnimation.ActionsProperty, typeof(SeriesPointAnimation)); }  set { SetValue(SeriesPointAnimation.ActionsProperty, value); } }

    }
}
