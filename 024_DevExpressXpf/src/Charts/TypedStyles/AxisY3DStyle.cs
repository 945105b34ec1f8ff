/*
 * Lets a typed style set the scale options and the zero-level flag of AxisY3D. Every setting is a
 * pair keyed by one AxisY3D dependency property. The typed property goes through GetValue and
 * SetValue, and the _Source property carries a MarkupExtension through GetSource_ and SetSource.
 * GetTargetType reports AxisY3D as the styled element type.
 */
using System;
using System.Windows.Markup;
using DevExpress.Xpf.Core;
using System.Windows;
using DevExpress.Xpf.Core.Native;
using DevExpress.Xpf.Core.Diagnostics;
using DevExpress.Xpf.Charts.Native;
using DevExpress.Xpf.Charts;
using DevExpress.Xpf.Diagram;
using DevExpress.Xpf.TypedStyles;
using System.ComponentModel;

namespace DevExpress.Xpf.Charts.TypedStyles {
    public class AxisY3DStyle : Axis3DStyle {
        protected override Type GetTargetType() {
            return typeof(AxisY3D);
        }
        /// <summary>
        /// Unlike the X axis style, the option properties are typed as
        /// ContinuousDateTimeScaleOptions and ContinuousNumericScaleOptions, so only those classes
        /// or their subclasses can be assigned through these members.
        /// </summary>
        [DXTypedStyleDescription(typeof(AxisY3D), "DateTimeScaleOptions"), Category("Behavior")]
        public ContinuousDateTimeScaleOptions DateTimeScaleOptions {
            get { return GetValue<ContinuousDateTimeScaleOptions>(AxisY3D.DateTimeScaleOptionsProperty, typeof(AxisY3D)); }
            set { SetValue(AxisY3D.DateTimeScaleOptionsProperty, value); }
        }
        [DXTypedStyleDescription(typeof(AxisY3D), "DateTimeScaleOptions"), Category("Behavior")]
        public System.Windows.Markup.MarkupExtension DateTimeScaleOptions_Source { get { return GetSource_(AxisY3D.DateTimeScaleOptionsProperty); } set { SetSource(AxisY3D.DateTimeScaleOptionsProperty, value); } }
        [DXTypedStyleDescription(typeof(AxisY3D), "NumericScaleOptions"), Category("Behavior")]
        public ContinuousNumericScaleOptions NumericScaleOptions {
            get { return GetValue<ContinuousNumericScaleOptions>(AxisY3D.NumericScaleOptionsProperty, typeof(AxisY3D)); }
            set { SetValue(AxisY3D.NumericScaleOptionsProperty, value); }
        }
        [DXTypedStyleDescription(typeof(AxisY3D), "NumericScaleOptions"), Category("Behavior")]
        public System.Windows.Markup.MarkupExtension NumericScaleOptions_Source { get { return GetSource_(AxisY3D.NumericScaleOptionsProperty); } set { SetSource(AxisY3D.NumericScaleOptionsProperty, value); } }
        /// <summary>
        /// AlwaysShowZeroLevel appears only on the Y axis style in this document; AxisX3DStyle
        /// carries qualitative options instead.
        /// </summary>
        [DXTypedStyleDescription(typeof(AxisY3D), "AlwaysShowZeroLevel"), Category("Behavior")]
        public bool AlwaysShowZeroLevel {
            get { return GetValue<bool>(AxisY3D.AlwaysShowZeroLevelProperty, typeof(AxisY3D)); }
            set { SetValue(AxisY3D.AlwaysShowZeroLevelProperty, value); }
        }
        [DXTypedStyleDescription(typeof(AxisY3D), "AlwaysShowZeroLevel"), Category("Behavior")]
        public System.Windows.Markup.MarkupExtension AlwaysShowZeroLevel_Source { get { return GetSource_(AxisY3D.AlwaysShowZeroLevelProperty); } set { SetSource(AxisY3D.AlwaysShowZeroLevelProperty, value); } }
    }
}
