/*
 * Exposes the Alignment dependency property of AxisTitle as a typed style setting on top of the
 * axis-title base style. GetTargetType names AxisTitle, and both Alignment members are keyed by
 * AxisTitle.AlignmentProperty.
 */
using System;
using System.Windows.Markup;
using DevExpress.Xpf.Core;
using System.Windows;
using DevExpress.Xpf.Core.Native;
using DevExpress.Xpf.Core.Diagnostics;
using DevExpress.Xpf.Charts;
using DevExpress.Xpf.TypedStyles;
using System.ComponentModel;

namespace DevExpress.Xpf.Charts.TypedStyles {
    public class AxisTitleStyle : AxisElementTitleBaseStyle {
        protected override Type GetTargetType() {
            return typeof(AxisTitle);
        }
        [DXTypedStyleDescription(typeof(AxisTitle), "Alignment"), Category("Layout")]
        public TitleAlignment Alignment {
            get { return GetValue<TitleAlignment>(AxisTitle.AlignmentProperty, typeof(AxisTitle)); }
            set { SetValue(AxisTitle.AlignmentProperty, value); }
        }
        /// <summary>
        /// Alignment_Source targets the same dependency property as Alignment but carries a
        /// MarkupExtension through GetSource_ and SetSource, so a markup extension can stand in for
        /// a TitleAlignment literal.
        /// </summary>
        [DXTypedStyleDescription(typeof(AxisTitle), "Alignment"), Category("Layout")]
        public System.Windows.Markup.MarkupExtension Alignment_Source { get { return GetSource_(AxisTitle.AlignmentProperty); } set { SetSource(AxisTitle.AlignmentProperty, value); } }
    }
}
