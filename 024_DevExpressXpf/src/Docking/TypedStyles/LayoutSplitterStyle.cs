/*
 * Retargets FixedItemStyle to LayoutSplitter without adding style properties, while the trigger
 * extension exposes Orientation as a typed value over LayoutSplitter.OrientationProperty.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using DevExpress.Xpf.TypedStyles;
using DevExpress.Xpf.Docking;
namespace DevExpress.Xpf.Docking.TypedStyles {
public class LayoutSplitterStyle : FixedItemStyle {
    protected override System.Type GetTargetType() {
        return typeof(LayoutSplitter);
    }
}
}
namespace DevExpress.Xpf.Docking.TypedStyles {
    public class LayoutSplitterTriggerExtension : FixedItemTriggerExtension {
        /// <summary>
        /// Orientation appears only on the trigger side; the style has no counterpart and no
        /// _Source twin for it.
        /// </summary>
        [DXTypedStyleDescription(typeof(LayoutSplitter), "Orientation")]
        public global::System.Windows.Controls.Orientation Orientation {
            get { return GetValue<global::System.Windows.Controls.Orientation>(LayoutSplitter.OrientationProperty, typeof(LayoutSplitter)); }
            set {  SetValue(LayoutSplitter.OrientationProperty, value); }
        }
    }
}
