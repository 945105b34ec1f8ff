/*
 * Trigger-side counterpart of SeriesPointRotationActionStyle that exposes only Rotation, through
 * the inherited GetValue and SetValue keyed by SeriesPointRotationAction.RotationProperty. It
 * derives from the empty SeriesPointAnimationActionTriggerExtension.
 */
using DevExpress.Xpf.Core;
using DevExpress.Xpf.Charts;
using System.Windows.Media.Animation;
using System.Windows;
using DevExpress.Xpf.TypedStyles;
using System.ComponentModel;

namespace DevExpress.Xpf.Charts.TypedStyles {
    public class SeriesPointRotationActionTriggerExtension : SeriesPointAnimationActionTriggerExtension {
        [DXTypedStyleDescription(typeof(SeriesPointRotationAction), "Rotation"), Category("Behavior")]
        public AnimationRotation Rotation {
            get { return GetValue<AnimationRotation>(SeriesPointRotationAction.RotationProperty, typeof(SeriesPointRotationAction)); }
            set { SetValue(SeriesPointRotationAction.RotationProperty, value); }
        }
    }
}
