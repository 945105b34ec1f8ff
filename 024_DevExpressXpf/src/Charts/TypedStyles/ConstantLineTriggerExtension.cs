/*
 * Mirrors ConstantLineStyle for triggers, with one line per property. Each member forwards to the
 * inherited GetValue and SetValue with the matching ConstantLine dependency property and
 * ConstantLine as owner type. It has no _Source members and no target-type override, and it adds
 * ActualLineStyle, which is hidden from designers.
 */
using DevExpress.Xpf.Core;
using System.Windows;
using DevExpress.Xpf.Charts;
using System.Windows.Media;
using DevExpress.Xpf.TypedStyles;
using System.ComponentModel;

namespace DevExpress.Xpf.Charts.TypedStyles
{
	public class ConstantLineTriggerExtension : ChartElementTriggerExtension
	{
        /// <summary>
        /// Brush is read as System.Windows.Media.Brush, the same type ConstantLineStyle declares
        /// for ConstantLine.BrushProperty.
        /// </summary>
        [DXTypedStyleDescription(typeof(ConstantLine), "Brush"), Category("Brushes")]
        public System.Windows.Media.Brush Brush { get { return GetValue<System.Windows.Media.Brush>(ConstantLine.BrushProperty, typeof(ConstantLine)); } set { SetValue(ConstantLine.BrushProperty, value); } }
        [DXTypedStyleDescription(typeof(ConstantLine), "CheckableInLegend"), Category("Behavior")]
        public bool CheckableInLegend { get { return GetValue<bool>(ConstantLine.CheckableInLegendProperty, typeof(ConstantLine)); } set { SetValue(ConstantLine.CheckableInLegendProperty, value); } }
        [DXTypedStyleDescription(typeof(ConstantLine), "CheckedInLegend"), Category("Behavior")]
        public bool CheckedInLegend { get { return GetValue<bool>(ConstantLine.CheckedInLegendProperty, typeof(ConstantLine)); } set { SetValue(ConstantLine.CheckedInLegendProperty, value); } }
        [DXTypedStyleDescription(typeof(ConstantLine), "ElementTemplate"), Category("Presentation")]
        public System.Windows.DataTemplate ElementTemplate { get { return GetValue<System.Windows.DataTemplate>(ConstantLine.ElementTemplateProperty, typeof(ConstantLine)); } set { SetValue(ConstantLine.ElementTemplateProperty, value); } }
        /// <summary>
        /// Legend is typed object as on the style side, so any value reaches SetValue unchecked.
        /// </summary>
        [DXTypedStyleDescription(typeof(ConstantLine), "Legend"), Category("Presentation")]
        public object Legend { get { return GetValue<object>(ConstantLine.LegendProperty, typeof(ConstantLine)); } set { SetValue(ConstantLine.LegendProperty, value); } }
        [DXTypedStyleDescription(typeof(ConstantLine), "LegendMarkerTemplate"), Category("Presentation")]
        public System.Windows.DataTemplate LegendMarkerTemplate { get { return GetValue<System.Windows.DataTemplate>(ConstantLine.LegendMarkerTemplateProperty, typeof(ConstantLine)); } set { SetValue(ConstantLine.LegendMarkerTemplateProperty, value); } }
        [DXTypedStyleDescription(typeof(ConstantLine), "LegendText"), Category("Presentation")]
        public string LegendText { get { return GetValue<string>(ConstantLine.LegendTextProperty, typeof(ConstantLine)); } set { SetValue(ConstantLine.LegendTextProperty, value); } }
        [DXTypedStyleDescription(typeof(ConstantLine), "LineStyle"), Category("Presentation")]
        public LineStyle LineStyle { get { return GetValue<LineStyle>(ConstantLine.LineStyleProperty, typeof(ConstantLine)); } set { SetValue(ConstantLine.LineStyleProperty, value); } }

        /// <summary>
        /// Browsable(false) keeps ActualLineStyle out of property grids, EditorBrowsable Never
        /// keeps it out of IntelliSense, and it has no Category. It reads and writes
        /// ConstantLine.ActualLineStyleProperty, which is distinct from LineStyleProperty, and
        /// ConstantLineStyle has no member for it.
        /// </summary>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DXTypedStyleDescription(typeof(ConstantLine), "ActualLineStyle")]
        public LineStyle ActualLineStyle { get { return GetValue<LineStyle>(ConstantLine.ActualLineStyleProperty, typeof(ConstantLine)); } set { SetValue(ConstantLine.ActualLineStyleProperty, value); } }
        [DXTypedStyleDescription(typeof(ConstantLine), "Title"), Category("Elements")]
        public ConstantLineTitle Title { get { return GetValue<ConstantLineTitle>(ConstantLine.TitleProperty, typeof(ConstantLine)); } set { SetValue(ConstantLine.TitleProperty, value); } }
        /// <summary>
        /// Value is typed object here as in the style, so its type is not checked before SetValue.
        /// </summary>
        [DXTypedStyleDescription(typeof(ConstantLine), "Value"), Category("Behavior")]
        public object Value { get { return GetValue<object>(ConstantLine.ValueProperty, typeof(ConstantLine)); } set { SetValue(ConstantLine.ValueProperty, value); } }
        [DXTypedStyleDescription(typeof(ConstantLine), "Visible"), Category("Behavior")]
        public bool Visible { get { return GetValue<bool>(ConstantLine.VisibleProperty, typeof(ConstantLine)); } set { SetValue(ConstantLine.VisibleProperty, value); } }
	}
}
