/*
 * Trigger-side mirror of AxisY3DStyle without _Source members. The two continuous scale-option
 * properties and AlwaysShowZeroLevel each forward to the inherited GetValue and SetValue, using
 * the matching AxisY3D dependency property and AxisY3D as owner type.
 */
using DevExpress.Xpf.Core;
using System.Windows;
using DevExpress.Xpf.Charts;
using DevExpress.Xpf.TypedStyles;
using System.ComponentModel;

namespace DevExpress.Xpf.Charts.TypedStyles {
    public class AxisY3DTriggerExtension : Axis3DTriggerExtension {
        /// <summary>
        /// The property types match AxisY3DStyle exactly, so a value that fits the style setting
        /// also fits this trigger setting.
        /// </summary>
        [DXTypedStyleDescription(typeof(AxisY3D), "DateTimeScaleOptions"), Category("Behavior")]
        public ContinuousDateTimeScaleOptions DateTimeScaleOptions {
            get { return GetValue<ContinuousDateTimeScaleOptions>(AxisY3D.DateTimeScaleOptionsProperty, typeof(AxisY3D)); }
            set { SetValue(AxisY3D.DateTimeScaleOptionsProperty, value); }
        }
        [DXTypedStyleDescription(typeof(AxisY3D), "NumericScaleOptions"), Category("Behavior")]
        public ContinuousNumericScaleOptions NumericScaleOptions {
            get { return GetValue<ContinuousNumericScaleOptions>(AxisY3D.NumericScaleOptionsProperty, typeof(AxisY3D)); }
            set { SetValue(AxisY3D.NumericScaleOptionsProperty, value); }
        }
        [DXTypedStyleDescription(typeof(AxisY3D), "AlwaysShowZeroLevel"), Category("Behavior")]
        public bool AlwaysShowZeroLevel {
            get { return GetValue<bool>(AxisY3D.AlwaysShowZeroLevelProperty, typeof(AxisY3D)); }
            set { SetValue(AxisY3D.AlwaysShowZeroLevelProperty, value); }
        }
    }
}
