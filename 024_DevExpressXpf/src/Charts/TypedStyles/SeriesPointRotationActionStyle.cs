/*
 * Style for SeriesPointRotationAction with a single Rotation setting. Rotation forwards to
 * GetValue and SetValue, and Rotation_Source passes a MarkupExtension to GetSource_ and SetSource,
 * both keyed by SeriesPointRotationAction.RotationProperty.
 */
using System;
using System.Windows.Markup;
using DevExpress.Xpf.Core;
using System.Windows;
using DevExpress.Xpf.Core.Native;
using DevExpress.Xpf.Core.Diagnostics;
using DevExpress.Xpf.Charts;
using System.Windows.Media.Animation;
using DevExpress.Xpf.TypedStyles;
using System.ComponentModel;

namespace DevExpress.Xpf.Charts.TypedStyles {
    public class SeriesPointRotationActionStyle : SeriesPointAnimationActionStyle {
        /// <summary>
        /// Overrides the SeriesPointAnimationActionStyle target, so this style targets
        /// SeriesPointRotationAction rather than SeriesPointAnimationAction.
        /// </summary>
        protected override Type GetTargetType() {
            return typeof(SeriesPointRotationAction);
        }
        [DXTypedStyleDescription(typeof(SeriesPointRotationAction), "Rotation"), Category("Behavior")]
        public AnimationRotation Rotation {
            get { return GetValue<AnimationRotation>(SeriesPointRotationAction.RotationProperty, typeof(SeriesPointRotationAction)); }
            set { SetValue(SeriesPointRotationAction.RotationProperty, value); }
        }
        [DXTypedStyleDescription(typeof(SeriesPointRotationAction), "Rotation"), Category("Behavior")]
        public System.Windows.Markup.MarkupExtension Rotation_Source { get { return GetSource_(SeriesPointRotationAction.RotationProperty); } set { SetSource(SeriesPointRotationAction.RotationProperty, value); } }
    }
}
