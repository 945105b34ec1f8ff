/*
 * The trigger counterpart of StripStyle, built on ChartElementTriggerExtension. It keeps the same
 * eleven typed Strip members, each reading through GetValue<T> with the matching Strip dependency
 * property and the Strip type, and writing through SetValue. It has no _Source members and no
 * GetTargetType override, so values arrive only as their declared types.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Media3D;
using System.Xaml;
using DevExpress.Xpf.Charts;
using System.Windows.Markup;
using DevExpress.Xpf.Editors.ExpressionEditor;
using System.Windows.Media;
using DevExpress.Xpf.TypedStyles;
using DevExpress.Xpf;

namespace DevExpress.Xpf.Charts.TypedStyles {
    public class StripTriggerExtension : ChartElementTriggerExtension {
        [DXTypedStyleDescription(typeof(Strip), "AxisLabelText"), Category("Presentation")]
        public string AxisLabelText { get { return GetValue<string>(Strip.AxisLabelTextProperty, typeof(Strip)); } set { SetValue(Strip.AxisLabelTextProperty, value); } }
        /// <summary>
        /// BorderColor is a Color struct here as well, while Brush, two members below, is a
        /// reference type that may be null.
        /// </summary>
        [DXTypedStyleDescription(typeof(Strip), "BorderColor"), Category("Presentation")]
        public System.Windows.Media.Color BorderColor { get { return GetValue<System.Windows.Media.Color>(Strip.BorderColorProperty, typeof(Strip)); } set { SetValue(Strip.BorderColorProperty, value); } }
        [DXTypedStyleDescription(typeof(Strip), "Brush"), Category("Brushes")]
        public System.Windows.Media.Brush Brush { get { return GetValue<System.Windows.Media.Brush>(Strip.BrushProperty, typeof(Strip)); } set { SetValue(Strip.BrushProperty, value); } }
        /// <summary>
        /// Like the style class, these two bool members are forwarded separately, with no link
        /// between them.
        /// </summary>
        [DXTypedStyleDescription(typeof(Strip), "CheckableInLegend"), Category("Behavior")]
        public bool CheckableInLegend { get { return GetValue<bool>(Strip.CheckableInLegendProperty, typeof(Strip)); } set { SetValue(Strip.CheckableInLegendProperty, value); } }
        [DXTypedStyleDescription(typeof(Strip), "CheckedInLegend"), Category("Behavior")]
        public bool CheckedInLegend { get { return GetValue<bool>(Strip.CheckedInLegendProperty, typeof(Strip)); } set { SetValue(Strip.CheckedInLegendProperty, value); } }
        [DXTypedStyleDescription(typeof(Strip), "Legend"), Category("Presentation")]
        public object Legend { get { return GetValue<object>(Strip.LegendProperty, typeof(Strip)); } set { SetValue(Strip.LegendProperty, value); } }
        [DXTypedStyleDescription(typeof(Strip), "LegendMarkerTemplate"), Category("Presentation")]
        public DataTemplate LegendMarkerTemplate { get { return GetValue<DataTemplate>(Strip.LegendMarkerTemplateProperty, typeof(Strip)); } set { SetValue(Strip.LegendMarkerTemplateProperty, value); } }
        [DXTypedStyleDescription(typeof(Strip), "LegendText"), Category("Presentation")]
        public string LegendText { get { return GetValue<string>(Strip.LegendTextProperty, typeof(Strip)); } set { SetValue(Strip.LegendTextProperty, value); } }
        /// <summary>
        /// MaxLimit and MinLimit stay typed object and are set independently, so this class does
        /// not enforce any order between the two.
        /// </summary>
        [DXTypedStyleDescription(typeof(Strip), "MaxLimit"), Category("Behavior")]
        public object MaxLimit { get { return GetValue<object>(Strip.MaxLimitProperty, typeof(Strip)); } set { SetValue(Strip.MaxLimitProperty, value); } }
        [DXTypedStyleDescription(typeof(Strip), "MinLimit"), Category("Behavior")]
        public object MinLimit { get { return GetValue<object>(Strip.MinLimitProperty, typeof(Strip)); } set { SetValue(Strip.MinLimitProperty, value); } }
        [DXTypedStyleDescription(typeof(Strip), "Visible"), Category("Behavior")]
        public bool Visible { get { return GetValue<bool>(Strip.VisibleProperty, typeof(Strip)); } set { SetValue(Strip.VisibleProperty, value); } }
    }
}
