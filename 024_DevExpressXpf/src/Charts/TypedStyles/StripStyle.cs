/*
 * Lets a style for Strip set the strip's display, legend, range and visibility properties through
 * typed members. Each property is paired with a _Source member. The typed member reads through the
 * inherited GetValue<T>, giving the Strip dependency property and the Strip type, and writes
 * through SetValue. The _Source member moves a MarkupExtension for the same property through
 * GetSource_ and SetSource. GetTargetType reports Strip, and Category attributes sort the members
 * into the Presentation, Brushes and Behavior groups.
 */
using System;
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
    public class StripStyle : ChartElementStyle {
        /// <summary>
        /// Returns Strip, the type that declares every dependency property this class refers to.
        /// </summary>
        protected override Type GetTargetType() { return typeof(Strip); }
        /// <summary>
        /// AxisLabelText is a string member in the Presentation group; like every member here it
        /// only forwards to the Strip property.
        /// </summary>
        [DXTypedStyleDescription(typeof(Strip), "AxisLabelText"), Category("Presentation")]
        public string AxisLabelText { get { return GetValue<string>(Strip.AxisLabelTextProperty, typeof(Strip)); } set { SetValue(Strip.AxisLabelTextProperty, value); } }
        [DXTypedStyleDescription(typeof(Strip), "AxisLabelText"), Category("Presentation")]
        public MarkupExtension AxisLabelText_Source { get { return GetSource_(Strip.AxisLabelTextProperty); } set { SetSource(Strip.AxisLabelTextProperty, value); } }
        /// <summary>
        /// BorderColor is a Color struct, so it always has a value. Brush, below it, is a reference
        /// type and may hold null.
        /// </summary>
        [DXTypedStyleDescription(typeof(Strip), "BorderColor"), Category("Presentation")]
        public System.Windows.Media.Color BorderColor { get { return GetValue<System.Windows.Media.Color>(Strip.BorderColorProperty, typeof(Strip)); } set { SetValue(Strip.BorderColorProperty, value); } }
        [DXTypedStyleDescription(typeof(Strip), "BorderColor"), Category("Presentation")]
        public MarkupExtension BorderColor_Source { get { return GetSource_(Strip.BorderColorProperty); } set { SetSource(Strip.BorderColorProperty, value); } }
        /// <summary>
        /// Brush is the only member placed in the Brushes category; the rest fall under
        /// Presentation or Behavior.
        /// </summary>
        [DXTypedStyleDescription(typeof(Strip), "Brush"), Category("Brushes")]
        public System.Windows.Media.Brush Brush { get { return GetValue<System.Windows.Media.Brush>(Strip.BrushProperty, typeof(Strip)); } set { SetValue(Strip.BrushProperty, value); } }
        [DXTypedStyleDescription(typeof(Strip), "Brush"), Category("Brushes")]
        public MarkupExtension Brush_Source { get { return GetSource_(Strip.BrushProperty); } set { SetSource(Strip.BrushProperty, value); } }
        /// <summary>
        /// CheckableInLegend and CheckedInLegend are separate bool members, and each is forwarded
        /// on its own. This class does not make one depend on the other.
        /// </summary>
        [DXTypedStyleDescription(typeof(Strip), "CheckableInLegend"), Category("Behavior")]
        public bool CheckableInLegend { get { return GetValue<bool>(Strip.CheckableInLegendProperty, typeof(Strip)); } set { SetValue(Strip.CheckableInLegendProperty, value); } }
        [DXTypedStyleDescription(typeof(Strip), "CheckableInLegend"), Category("Behavior")]
        public MarkupExtension CheckableInLegend_Source { get { return GetSource_(Strip.CheckableInLegendProperty); } set { SetSource(Strip.CheckableInLegendProperty, value); } }
        [DXTypedStyleDescription(typeof(Strip), "CheckedInLegend"), Category("Behavior")]
        public bool CheckedInLegend { get { return GetValue<bool>(Strip.CheckedInLegendProperty, typeof(Strip)); } set { SetValue(Strip.CheckedInLegendProperty, value); } }
        [DXTypedStyleDescription(typeof(Strip), "CheckedInLegend"), Category("Behavior")]
        public MarkupExtension CheckedInLegend_Source { get { return GetSource_(Strip.CheckedInLegendProperty); } set { SetSource(Strip.CheckedInLegendProperty, value); } }
        /// <summary>
        /// Legend is typed object, so any value can be assigned to it.
        /// </summary>
        [DXTypedStyleDescription(typeof(Strip), "Legend"), Category("Presentation")]
        public object Legend { get { return GetValue<object>(Strip.LegendProperty, typeof(Strip)); } set { SetValue(Strip.LegendProperty, value); } }
        [DXTypedStyleDescription(typeof(Strip), "Legend"), Category("Presentation")]
        public MarkupExtension Legend_Source { get { return GetSource_(Strip.LegendProperty); } set { SetSource(Strip.LegendProperty, value); } }
        /// <summary>
        /// Takes a DataTemplate for the strip's legend marker; its _Source twin allows a resource
        /// reference in its place.
        /// </summary>
        [DXTypedStyleDescription(typeof(Strip), "LegendMarkerTemplate"), Category("Presentation")]
        public DataTemplate LegendMarkerTemplate { get { return GetValue<DataTemplate>(Strip.LegendMarkerTemplateProperty, typeof(Strip)); } set { SetValue(Strip.LegendMarkerTemplateProperty, value); } }
        [DXTypedStyleDescription(typeof(Strip), "LegendMarkerTemplate"), Category("Presentation")]
        public MarkupExtension LegendMarkerTemplate_Source { get { return GetSource_(Strip.LegendMarkerTemplateProperty); } set { SetSource(Strip.LegendMarkerTemplateProperty, value); } }
        /// <summary>
        /// LegendText is a string in the Presentation group, separate from AxisLabelText above.
        /// </summary>
        [DXTypedStyleDescription(typeof(Strip), "LegendText"), Category("Presentation")]
        public string LegendText { get { return GetValue<string>(Strip.LegendTextProperty, typeof(Strip)); } set { SetValue(Strip.LegendTextProperty, value); } }
        [DXTypedStyleDescription(typeof(Strip), "LegendText"), Category("Presentation")]
        public MarkupExtension LegendText_Source { get { return GetSource_(Strip.LegendTextProperty); } set { SetSource(Strip.LegendTextProperty, value); } }
        /// <summary>
        /// MaxLimit and MinLimit are typed object and are forwarded one at a time. Nothing here
        /// compares one with the other.
        /// </summary>
        [DXTypedStyleDescription(typeof(Strip), "MaxLimit"), Category("Behavior")]
        public object MaxLimit { get { return GetValue<object>(Strip.MaxLimitProperty, typeof(Strip)); } set { SetValue(Strip.MaxLimitProperty, value); } }
        [DXTypedStyleDescription(typeof(Strip), "MaxLimit"), Category("Behavior")]
        public MarkupExtension MaxLimit_Source { get { return GetSource_(Strip.MaxLimitProperty); } set { SetSource(Strip.MaxLimitProperty, value); } }
        [DXTypedStyleDescription(typeof(Strip), "MinLimit"), Category("Behavior")]
        public object MinLimit { get { return GetValue<object>(Strip.MinLimitProperty, typeof(Strip)); } set { SetValue(Strip.MinLimitProperty, value); } }
        [DXTypedStyleDescription(typeof(Strip), "MinLimit"), Category("Behavior")]
        public MarkupExtension MinLimit_Source { get { return GetSource_(Strip.MinLimitProperty); } set { SetSource(Strip.MinLimitProperty, value); } }
        /// <summary>
        /// Visible is the last bool member and is forwarded through SetValue like the others.
        /// </summary>
        [DXTypedStyleDescription(typeof(Strip), "Visible"), Category("Behavior")]
        public bool Visible { get { return GetValue<bool>(Strip.VisibleProperty, typeof(Strip)); } set { SetValue(Strip.VisibleProperty, value); } }
        [DXTypedStyleDescription(typeof(Strip), "Visible"), Category("Behavior")]
        public MarkupExtension Visible_Source { get { return GetSource_(Strip.VisibleProperty); } set { SetSource(Strip.VisibleProperty, value); } }
    }
}
