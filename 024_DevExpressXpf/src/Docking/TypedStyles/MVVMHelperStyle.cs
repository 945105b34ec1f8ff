/*
 * Exposes MVVMHelper's LayoutAdapter dependency property, typed as ILayoutAdapter, to a style and
 * to a trigger. The style offers the value plus a MarkupExtension _Source twin, while the trigger
 * extension offers the value only. Both derive from the shared typed-style bases, and the style
 * declares no GetTargetType override.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using DevExpress.Xpf.TypedStyles;
using DevExpress.Xpf.Docking;
namespace DevExpress.Xpf.Docking.TypedStyles {
public class MVVMHelperStyle : DevExpress.Xpf.TypedStyles.TypedStyleBase {
    [DXTypedStyleDescription(typeof(MVVMHelper), "LayoutAdapter")]
    public ILayoutAdapter LayoutAdapter {
        get { return GetValue<ILayoutAdapter>(MVVMHelper.LayoutAdapterProperty, typeof(MVVMHelper)); }
        set { SetValue(MVVMHelper.LayoutAdapterProperty, value); }
    }
    /// <summary>
    /// Lets a binding or resource reference supply the adapter, in place of an instance set
    /// directly.
    /// </summary>
    [DXTypedStyleDescription(typeof(MVVMHelper), "LayoutAdapter")]
    public global::System.Windows.Markup.MarkupExtension LayoutAdapter_Source {
        get { return GetSource_(MVVMHelper.LayoutAdapterProperty); }
        set { SetSource(MVVMHelper.LayoutAdapterProperty, value); }
    }
}
}
namespace DevExpress.Xpf.Docking.TypedStyles {
    public class MVVMHelperTriggerExtension : DevExpress.Xpf.TypedStyles.TypedTriggerBaseExtension {
        [DXTypedStyleDescription(typeof(MVVMHelper), "LayoutAdapter")]
        public ILayoutAdapter LayoutAdapter {
            get { return GetValue<ILayoutAdapter>(MVVMHelper.LayoutAdapterProperty, typeof(MVVMHelper)); }
            set {  SetValue(MVVMHelper.LayoutAdapterProperty, value); }
        }
    }
}
