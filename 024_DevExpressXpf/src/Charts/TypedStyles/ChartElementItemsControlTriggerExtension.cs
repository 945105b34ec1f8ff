/*
 * The trigger-side counterpart of ChartElementItemsControlStyle. It exposes only the typed Diagram
 * member, with no _Source variant. That member reads and writes
 * ChartElementItemsControl.DiagramProperty through the base GetValue<T> and SetValue.
 */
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
    public class ChartElementItemsControlTriggerExtension : ChartItemsControlTriggerExtension {
        [DXTypedStyleDescription(typeof(ChartElementItemsControl), "Diagram"), Category("Common")]
        public System.Windows.Controls.Control Diagram { get { return GetValue<System.Windows.Controls.Control>(ChartElementItemsControl.DiagramProperty, typeof(ChartElementItemsControl)); } set { SetValue(ChartElementItemsControl.DiagramProperty, value); } }
    }
}
