/*
 * Typed style for ProgressBarMarqueeHorizontalAnimationControl: GetTargetType reports that
 * control, and the style and trigger extension otherwise inherit everything from ControlStyle and
 * ControlTriggerExtension without adding members.
 */
using System;
using DevExpress.Xpf.TypedStyles;
using DevExpress.Xpf.Data;
using System.Windows;
using System.Windows.Controls;
using DevExpress.Mvvm.UI;
using System.Windows.Markup;

namespace DevExpress.Xpf.Editors.TypedStyles {
    public class ProgressBarMarqueeHorizontalAnimationControlStyle : System.Windows.Controls.TypedStyles.ControlStyle {
        protected override Type GetTargetType() {
            return typeof(ProgressBarMarqueeHorizontalAnimationControl);
        }
    }
    public class ProgressBarMarqueeHorizontalAnimationControlTriggerExtension : System.Windows.Controls.TypedStyles.ControlTriggerExtension {
    }
}
