/*
 * Exposes the dependency properties of ConstantLine as typed style settings: brush, legend
 * behavior and presentation, element template, line style, title, value and visibility. Each
 * setting is a pair keyed by one ConstantLine dependency property. A strongly typed property
 * forwards to the inherited GetValue and SetValue, and a _Source property passes a MarkupExtension
 * to GetSource_ and SetSource. Both members of a pair share the same description attribute and
 * Category, so they group together in a property grid.
 */
using System;
using System.Windows.Markup;
using DevExpress.Xpf.Core;
using System.Windows;
using DevExpress.Xpf.Core.Native;
using DevExpress.Xpf.Core.Diagnostics;
using DevExpress.Xpf.Charts;
using System.Windows.Media;
using DevExpress.Xpf.TypedStyles;
using System.ComponentModel;
namespace DevExpress.Xpf.Charts.TypedStyles {
    public class ConstantLineStyle : ChartElementStyle {
        /// <summary>
        /// Returns ConstantLine, which is also the owner type each property below passes to
        /// GetValue.
        /// </summary>
        protected override Type GetTargetType() {
            return typeof(ConstantLine);
        }
        /// <summary>
        /// The getter asks GetValue for a System.Windows.Media.Brush, the same type the setter
        /// hands to SetValue.
        /// </summary>
        [DXTypedStyleDescription(typeof(ConstantLine), "Brush"), Category("Brushes")]
        public System.Windows.Media.Brush Brush {
            get { return GetValue<System.Windows.Media.Brush>(ConstantLine.BrushProperty, typeof(ConstantLine)); }
            set { SetValue(ConstantLine.BrushProperty, value); }
        }
        [DXTypedStyleDescription(typeof(ConstantLine), "Brush"), Category("Brushes")]
        public System.Windows.Markup.MarkupExtension Brush_Source { get { return GetSource_(ConstantLine.BrushProperty); } set { SetSource(ConstantLine.BrushProperty, value); } }
        /// <summary>
        /// CheckableInLegend and CheckedInLegend are separate dependency properties, each with its
        /// own _Source member. Setting one never sets the other here, since each pair calls
        /// SetValue or SetSource only with its own property.
        /// </summary>
        [DXTypedStyleDescription(typeof(ConstantLine), "CheckableInLegend"), Category("Behavior")]
        public bool CheckableInLegend {
            get { return GetValue<bool>(ConstantLine.CheckableInLegendProperty, typeof(ConstantLine)); }
            set { SetValue(ConstantLine.CheckableInLegendProperty, value); }
        }
        [DXTypedStyleDescription(typeof(ConstantLine), "CheckableInLegend"), Category("Behavior")]
        public System.Windows.Markup.MarkupExtension CheckableInLegend_Source { get { return GetSource_(ConstantLine.CheckableInLegendProperty); } set { SetSource(ConstantLine.CheckableInLegendProperty, value); } }
        [DXTypedStyleDescription(typeof(ConstantLine), "CheckedInLegend"), Category("Behavior")]
        public bool CheckedInLegend {
            get { return GetValue<bool>(ConstantLine.CheckedInLegendProperty, typeof(ConstantLine)); }
            set { SetValue(ConstantLine.CheckedInLegendProperty, value); }
        }
        [DXTypedStyleDescription(typeof(ConstantLine), "CheckedInLegend"), Category("Behavior")]
        public System.Windows.Markup.MarkupExtension CheckedInLegend_Source { get { return GetSource_(ConstantLine.CheckedInLegendProperty); } set { SetSource(ConstantLine.CheckedInLegendProperty, value); } }

        /// <summary>
        /// ElementTemplate takes a WPF DataTemplate and forwards it unchanged to SetValue under
        /// ConstantLine.ElementTemplateProperty.
        /// </summary>
        [DXTypedStyleDescription(typeof(ConstantLine), "ElementTemplate"), Category("Presentation")]
        public System.Windows.DataTemplate ElementTemplate {
            get { return GetValue<System.Windows.DataTemplate>(ConstantLine.ElementTemplateProperty, typeof(ConstantLine)); }
            set { SetValue(ConstantLine.ElementTemplateProperty, value); }
        }
        [DXTypedStyleDescription(typeof(ConstantLine), "ElementTemplate"), Category("Presentation")]
        public System.Windows.Markup.MarkupExtension ElementTemplate_Source { get { return GetSource_(ConstantLine.ElementTemplateProperty); } set { SetSource(ConstantLine.ElementTemplateProperty, value); } }
        /// <summary>
        /// Legend is typed object, so this member accepts any value with no compile-time check;
        /// whatever is given reaches SetValue as is.
        /// </summary>
        [DXTypedStyleDescription(typeof(ConstantLine), "Legend"), Category("Presentation")]
        public object Legend {
            get { return GetValue<object>(ConstantLine.LegendProperty, typeof(ConstantLine)); }
            set { SetValue(ConstantLine.LegendProperty, value); }
        }
        [DXTypedStyleDescription(typeof(ConstantLine), "Legend"), Category("Presentation")]
        public System.Windows.Markup.MarkupExtension Legend_Source { get { return GetSource_(ConstantLine.LegendProperty); } set { SetSource(ConstantLine.LegendProperty, value); } }
        [DXTypedStyleDescription(typeof(ConstantLine), "LegendMarkerTemplate"), Category("Presentation")]
        public System.Windows.DataTemplate LegendMarkerTemplate {
            get { return GetValue<System.Windows.DataTemplate>(ConstantLine.LegendMarkerTemplateProperty, typeof(ConstantLine)); }
            set { SetValue(ConstantLine.LegendMarkerTemplateProperty, value); }
        }
        [DXTypedStyleDescription(typeof(ConstantLine), "LegendMarkerTemplate"), Category("Presentation")]
        public System.Windows.Markup.MarkupExtension LegendMarkerTemplate_Source { get { return GetSource_(ConstantLine.LegendMarkerTemplateProperty); } set { SetSource(ConstantLine.LegendMarkerTemplateProperty, value); } }
        /// <summary>
        /// LegendText is a string passed straight to SetValue, so null is forwarded without any
        /// check in this class.
        /// </summary>
        [DXTypedStyleDescription(typeof(ConstantLine), "LegendText"), Category("Presentation")]
        public string LegendText {
            get { return GetValue<string>(ConstantLine.LegendTextProperty, typeof(ConstantLine)); }
            set { SetValue(ConstantLine.LegendTextProperty, value); }
        }
        [DXTypedStyleDescription(typeof(ConstantLine), "LegendText"), Category("Presentation")]
        public System.Windows.Markup.MarkupExtension LegendText_Source { get { return GetSource_(ConstantLine.LegendTextProperty); } set { SetSource(ConstantLine.LegendTextProperty, value); } }
        /// <summary>
        /// Read through GetValue&lt;LineStyle&gt; under LineStyleProperty.
        /// ConstantLineTriggerExtension also reaches ActualLineStyle, which this style does not
        /// expose.
        /// </summary>
        [DXTypedStyleDescription(typeof(ConstantLine), "LineStyle"), Category("Presentation")]
        public LineStyle LineStyle {
            get { return GetValue<LineStyle>(ConstantLine.LineStyleProperty, typeof(ConstantLine)); }
            set { SetValue(ConstantLine.LineStyleProperty, value); }
        }
        [DXTypedStyleDescription(typeof(ConstantLine), "LineStyle"), Category("Presentation")]
        public System.Windows.Markup.MarkupExtension LineStyle_Source { get { return GetSource_(ConstantLine.LineStyleProperty); } set { SetSource(ConstantLine.LineStyleProperty, value); } }
        /// <summary>
        /// Title holds a ConstantLineTitle object and sits in the Elements category, apart from the
        /// Behavior and Presentation settings.
        /// </summary>
        [DXTypedStyleDescription(typeof(ConstantLine), "Title"), Category("Elements")]
        public ConstantLineTitle Title {
            get { return GetValue<ConstantLineTitle>(ConstantLine.TitleProperty, typeof(ConstantLine)); }
            set { SetValue(ConstantLine.TitleProperty, value); }
        }
        [DXTypedStyleDescription(typeof(ConstantLine), "Title"), Category("Elements")]
        public System.Windows.Markup.MarkupExtension Title_Source { get { return GetSource_(ConstantLine.TitleProperty); } set { SetSource(ConstantLine.TitleProperty, value); } }
        /// <summary>
        /// Value is typed object, so any object fits; nothing in this class checks its type before
        /// SetValue.
        /// </summary>
        [DXTypedStyleDescription(typeof(ConstantLine), "Value"), Category("Behavior")]
        public object Value {
            get { return GetValue<object>(ConstantLine.ValueProperty, typeof(ConstantLine)); }
            set { SetValue(ConstantLine.ValueProperty, value); }
        }
        [DXTypedStyleDescription(typeof(ConstantLine), "Value"), Category("Behavior")]
        public System.Windows.Markup.MarkupExtension Value_Source { get { return GetSource_(ConstantLine.ValueProperty); } set { SetSource(ConstantLine.ValueProperty, value); } }
        /// <summary>
        /// Visible is a bool whose _Source pair lets the flag come from a markup extension rather
        /// than a literal.
        /// </summary>
        [DXTypedStyleDescription(typeof(ConstantLine), "Visible"), Category("Behavior")]
        public bool Visible {
            get { return GetValue<bool>(ConstantLine.VisibleProperty, typeof(ConstantLine)); }
            set { SetValue(ConstantLine.VisibleProperty, value); }
        }
        [DXTypedStyleDescription(typeof(ConstantLine), "Visible"), Category("Behavior")]
        public System.Windows.Markup.MarkupExtension Visible_Source { get { return GetSource_(ConstantLine.VisibleProperty); } set { SetSource(ConstantLine.VisibleProperty, value); } }
    }
}
