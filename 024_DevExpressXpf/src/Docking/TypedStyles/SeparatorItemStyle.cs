/*
 * Retargets FixedItemStyle to SeparatorItem with no extra style members. The trigger extension
 * exposes SeparatorItem's Orientation, an enum of Horizontal or Vertical, as a typed value.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using DevExpress.Xpf.TypedStyles;
using DevExpress.Xpf.Docking;
namespace DevExpress.Xpf.Docking.TypedStyles {
public class SeparatorItemStyle : FixedItemStyle {
    protected override System.Type GetTargetType() {
        return typeof(SeparatorItem);
    }
}
}
namespace DevExpress.Xpf.Docking.TypedStyles {
    public class SeparatorItemTriggerExtension : FixedItemTriggerExtension {
        /// <summary>
        /// Keyed by SeparatorItem.OrientationProperty, not by the splitter's field of the same
        /// name.
        /// </summary>
        [DXTypedStyleDescription(typeof(SeparatorItem), "Orientation")]
        public global::System.Windows.Controls.Orientation Orientation {
            get { return GetValue<global::System.Windows.Controls.Orientation>(SeparatorItem.OrientationProperty, typeof(SeparatorItem)); }
            set {  SetValue(SeparatorItem.OrientationProperty, value); }
        }
    }
}
