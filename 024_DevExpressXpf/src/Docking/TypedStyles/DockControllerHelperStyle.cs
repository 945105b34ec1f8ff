/*
 * Wraps DockControllerHelper's ClosingBehavior dependency property as typed properties for a style
 * and for a trigger. DockControllerHelperStyle offers the value and a MarkupExtension _Source
 * twin, both keyed by ClosingBehaviorProperty. DockControllerHelperTriggerExtension offers the
 * value only. Both derive straight from the shared typed-style bases, and the style declares no
 * GetTargetType override of its own.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using DevExpress.Xpf.TypedStyles;
using DevExpress.Xpf.Docking;
namespace DevExpress.Xpf.Docking.TypedStyles {
public class DockControllerHelperStyle : DevExpress.Xpf.TypedStyles.TypedStyleBase {
    [DXTypedStyleDescription(typeof(DockControllerHelper), "ClosingBehavior")]
    public global::DevExpress.Xpf.Docking.ClosingBehavior ClosingBehavior {
        get { return GetValue<global::DevExpress.Xpf.Docking.ClosingBehavior>(DockControllerHelper.ClosingBehaviorProperty, typeof(DockControllerHelper)); }
        set { SetValue(DockControllerHelper.ClosingBehaviorProperty, value); }
    }
    /// <summary>
    /// Setting this source instead of ClosingBehavior lets markup such as a binding supply the enum
    /// value for the same property.
    /// </summary>
    [DXTypedStyleDescription(typeof(DockControllerHelper), "ClosingBehavior")]
    public global::System.Windows.Markup.MarkupExtension ClosingBehavior_Source {
        get { return GetSource_(DockControllerHelper.ClosingBehaviorProperty); }
        set { SetSource(DockControllerHelper.ClosingBehaviorProperty, value); }
    }
}
}
namespace DevExpress.Xpf.Docking.TypedStyles {
    public class DockControllerHelperTriggerExtension : DevExpress.Xpf.TypedStyles.TypedTriggerBaseExtension {
        [DXTypedStyleDescription(typeof(DockControllerHelper), "ClosingBehavior")]
        public global::DevExpress.Xpf.Docking.ClosingBehavior ClosingBehavior {
            get { return GetValue<global::DevExpress.Xpf.Docking.ClosingBehavior>(DockControllerHelper.ClosingBehaviorProperty, typeof(DockControllerHelper)); }
            set {  SetValue(DockControllerHelper.ClosingBehaviorProperty, value); }
        }
    }
}
