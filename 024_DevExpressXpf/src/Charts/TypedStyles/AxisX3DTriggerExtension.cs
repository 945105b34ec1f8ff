/*
 * Trigger-side mirror of AxisX3DStyle's scale options. Each typed property forwards to the
 * inherited GetValue and SetValue with the matching AxisX3D dependency property and AxisX3D as
 * owner type. It declares no _Source members and no target-type override.
 */
using DevExpress.Xpf.Core;
using System.Windows;
using DevExpress.Xpf.Charts;
using DevExpress.Xpf.TypedStyles;
using System.ComponentModel;

namespace DevExpress.Xpf.Charts.TypedStyles {
    public class AxisX3DTriggerExtension : Axis3DTriggerExtension {
        /// <summary>
        /// Accepts any DateTimeScaleOptionsBase, the same property type AxisX3DStyle uses for this
        /// dependency property.
        /// </summary>
        [DXTypedStyleDescription(typeof(AxisX3D), "DateTimeScaleOptions"), Category("Behavior")]
        public DateTimeScaleOptionsBase DateTimeScaleOptions {
            get { return GetValue<DateTimeScaleOptionsBase>(AxisX3D.DateTimeScaleOptionsProperty, typeof(AxisX3D)); }
            set { SetValue(AxisX3D.DateTimeScaleOptionsProperty, value); }
        }
        [DXTypedStyleDescription(typeof(AxisX3D), "NumericScaleOptions"), Category("Behavior")]
        public NumericScaleOptionsBase NumericScaleOptions {
            get { return GetValue<NumericScaleOptionsBase>(AxisX3D.NumericScaleOptionsProperty, typeof(AxisX3D)); }
            set { SetValue(AxisX3D.NumericScaleOptionsProperty, value); }
        }
        [DXTypedStyleDescription(typeof(AxisX3D), "QualitativeScaleOptions"), Category("Behavior")]
        public QualitativeScaleOptions QualitativeScaleOptions {
            get { return GetValue<QualitativeScaleOptions>(AxisX3D.QualitativeScaleOptionsProperty, typeof(AxisX3D)); }
            set { SetValue(AxisX3D.QualitativeScaleOptionsProperty, value); }
        }
    }
}
