/*
 * Lets a typed style set the three scale-option dependency properties of AxisX3D: date-time,
 * numeric and qualitative. Each option has two members keyed by the same dependency property. The
 * typed property forwards to GetValue and SetValue, and the _Source property forwards a
 * MarkupExtension to GetSource_ and SetSource. GetTargetType supplies AxisX3D in place of whatever
 * Axis3DStyle returns.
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
    public class AxisX3DStyle : Axis3DStyle {
        /// <summary>
        /// AxisX3D is also the owner type passed to every GetValue call in this class, so the
        /// styled type and the property owner agree.
        /// </summary>
        protected override Type GetTargetType() {
            return typeof(AxisX3D);
        }
        /// <summary>
        /// The date-time and numeric options are typed as the base option classes, so any subclass
        /// of DateTimeScaleOptionsBase or NumericScaleOptionsBase can be assigned here.
        /// </summary>
        [DXTypedStyleDescription(typeof(AxisX3D), "DateTimeScaleOptions"), Category("Behavior")]
        public DateTimeScaleOptionsBase DateTimeScaleOptions {
            get { return GetValue<DateTimeScaleOptionsBase>(AxisX3D.DateTimeScaleOptionsProperty, typeof(AxisX3D)); }
            set { SetValue(AxisX3D.DateTimeScaleOptionsProperty, value); }
        }
        [DXTypedStyleDescription(typeof(AxisX3D), "DateTimeScaleOptions"), Category("Behavior")]
        public System.Windows.Markup.MarkupExtension DateTimeScaleOptions_Source { get { return GetSource_(AxisX3D.DateTimeScaleOptionsProperty); } set { SetSource(AxisX3D.DateTimeScaleOptionsProperty, value); } }
        [DXTypedStyleDescription(typeof(AxisX3D), "NumericScaleOptions"), Category("Behavior")]
        public NumericScaleOptionsBase NumericScaleOptions {
            get { return GetValue<NumericScaleOptionsBase>(AxisX3D.NumericScaleOptionsProperty, typeof(AxisX3D)); }
            set { SetValue(AxisX3D.NumericScaleOptionsProperty, value); }
        }
        [DXTypedStyleDescription(typeof(AxisX3D), "NumericScaleOptions"), Category("Behavior")]
        public System.Windows.Markup.MarkupExtension NumericScaleOptions_Source { get { return GetSource_(AxisX3D.NumericScaleOptionsProperty); } set { SetSource(AxisX3D.NumericScaleOptionsProperty, value); } }
        /// <summary>
        /// Qualitative options use the concrete QualitativeScaleOptions type; AxisY3DStyle has no
        /// counterpart to this setting.
        /// </summary>
        [DXTypedStyleDescription(typeof(AxisX3D), "QualitativeScaleOptions"), Category("Behavior")]
        public QualitativeScaleOptions QualitativeScaleOptions {
            get { return GetValue<QualitativeScaleOptions>(AxisX3D.QualitativeScaleOptionsProperty, typeof(AxisX3D)); }
            set { SetValue(AxisX3D.QualitativeScaleOptionsProperty, value); }
        }
        [DXTypedStyleDescription(typeof(AxisX3D), "QualitativeScaleOptions"), Category("Behavior")]
        public System.Windows.Markup.MarkupExtension QualitativeScaleOptions_Source { get { return GetSource_(AxisX3D.QualitativeScaleOptionsProperty); } set { SetSource(AxisX3D.QualitativeScaleOptionsProperty, value); } }
    }
}
