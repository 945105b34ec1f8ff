/*
 * Gives styles for ChartElementItemsControl a typed Diagram member and a Diagram_Source member.
 * Diagram reads and writes the Diagram dependency property through the inherited GetValue<T> and
 * SetValue. Diagram_Source passes a MarkupExtension through GetSource_ and SetSource.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Media3D;
using System.Xaml;
using DevExpress.Xpf.Charts;
using System.Windows.Markup;
using DevExpress.Xpf.Editors.ExpressionEditor.Native;
using DevExpress.Xpf.TypedStyles;
using DevExpress.Xpf;

namespace DevExpress.Xpf.Charts.TypedStyles {
    public class ChartElementItemsControlStyle : ChartItemsControlStyle {
        /// <summary>
        /// Names ChartElementItemsControl as the type this style's Diagram entries belong to.
        /// </summary>
        protected override Type GetTargetType() { return typeof(ChartElementItemsControl); }
        /// <summary>
        /// Typed as a plain Control, so any control can be assigned here at compile time.
        /// </summary>
        [DXTypedStyleDescription(typeof(ChartElementItemsControl), "Diagram"), Category("Common")]
        public System.Windows.Controls.Control Diagram { get { return GetValue<System.Windows.Controls.Control>(ChartElementItemsControl.DiagramProperty, typeof(ChartElementItemsControl)); } set { SetValue(ChartElementItemsControl.DiagramProperty, value); } }
        [DXTypedStyleDescription(typeof(ChartElementItemsControl), "Diagram"), Category("Common")]
        public MarkupExtension Diagram_Source { get { return GetSource_(ChartElementItemsControl.DiagramProperty); } set { SetSource(ChartElementItemsControl.DiagramProperty, value); } }
    }
}
