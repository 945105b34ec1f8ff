/*
 * Extends the RepeatButton typed style for SpinButton by adding StartInterval, read with
 * GetValue<int> on SpinButton.StartIntervalProperty and written with SetValue. A
 * StartInterval_Source twin takes a MarkupExtension for the same property.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Controls.Primitives.TypedStyles;
using System.Windows.Markup;
using DevExpress.Xpf.Core;
using DevExpress.Xpf.Core.Native;
using DevExpress.Xpf.TypedStyles;
namespace DevExpress.Xpf.Editors.TypedStyles {
    public class SpinButtonStyle : RepeatButtonStyle {
        protected override Type GetTargetType() { return typeof(SpinButton); }
        /// <summary>
        /// Unlike the button info properties, StartInterval has no Category attribute, so designers
        /// use their default grouping for it. Delay and Interval come from RepeatButtonStyle.
        /// </summary>
        [DXTypedStyleDescription(typeof(SpinButton), "StartInterval")]
        public int StartInterval { get { return GetValue<int>(SpinButton.StartIntervalProperty, typeof(SpinButton)); } set { SetValue(SpinButton.StartIntervalProperty, value); } }
        [DXTypedStyleDescription(typeof(SpinButton), "StartInterval")]
                public System.Windows.Markup.MarkupExtension StartInterval_Source { get { return GetSource_(SpinButton.StartIntervalProperty); } set { SetSource(SpinButton.StartIntervalProperty, value); } }
    }
}
