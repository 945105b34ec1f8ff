/*
 * Trigger counterpart of the menu-header style, derived from BarItemLinkTriggerExtension so it
 * inherits the base link trigger members. It adds the same four BarItemLinkMenuHeader properties
 * as the style class, each keyed by the header's static property field. These are typed values
 * only: there are no _Source twins and no target type override here. Getters pass
 * BarItemLinkMenuHeader as the owner type along with the key, while setters pass only the key and
 * the value.
 */
namespace DevExpress.Xpf.Bars.TypedStyles {
    public class BarItemLinkMenuHeaderTriggerExtension : DevExpress.Xpf.Bars.TypedStyles.BarItemLinkTriggerExtension {
        /// <summary>
        /// Deprecated and hidden exactly as on the style class, so using it in a trigger gives the
        /// same compiler warning and the same replacement message as in a style.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        [System.ComponentModel.Browsable(false)]
        [DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(DevExpress.Xpf.Bars.BarItemLinkMenuHeader), "Content")]
        [System.Obsolete("This property is obsolete. Use the UserContent property instead.", false)]
        public object Content { get { return GetValue<object>(DevExpress.Xpf.Bars.BarItemLinkMenuHeader.ContentProperty, typeof(DevExpress.Xpf.Bars.BarItemLinkMenuHeader)); } set { SetValue(DevExpress.Xpf.Bars.BarItemLinkMenuHeader.ContentProperty, value); } }
        /// <summary>
        /// Same attributes and message as the style version, including the pointer to
        /// BarItemMenuHeader.ContentTemplate, and the same DataTemplate type.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        [System.ComponentModel.Browsable(false)]
        [DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(DevExpress.Xpf.Bars.BarItemLinkMenuHeader), "ContentTemplate")]
        [System.Obsolete("This property is obsolete. Use the BarItemMenuHeader.ContentTemplate property instead.", false)]
        public System.Windows.DataTemplate ContentTemplate { get { return GetValue<System.Windows.DataTemplate>(DevExpress.Xpf.Bars.BarItemLinkMenuHeader.ContentTemplateProperty, typeof(DevExpress.Xpf.Bars.BarItemLinkMenuHeader)); } set { SetValue(DevExpress.Xpf.Bars.BarItemLinkMenuHeader.ContentTemplateProperty, value); } }
        /// <summary>
        /// ItemsOrientation and MinColCount are the only members this class adds that are not
        /// obsolete. Their types match the style class, so a value written for one also fits the
        /// other.
        /// </summary>
        [DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(DevExpress.Xpf.Bars.BarItemLinkMenuHeader), "ItemsOrientation")]
        public DevExpress.Xpf.Core.HeaderOrientation ItemsOrientation { get { return GetValue<DevExpress.Xpf.Core.HeaderOrientation>(DevExpress.Xpf.Bars.BarItemLinkMenuHeader.ItemsOrientationProperty, typeof(DevExpress.Xpf.Bars.BarItemLinkMenuHeader)); } set { SetValue(DevExpress.Xpf.Bars.BarItemLinkMenuHeader.ItemsOrientationProperty, value); } }
        [DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(DevExpress.Xpf.Bars.BarItemLinkMenuHeader), "MinColCount")]
        public int MinColCount { get { return GetValue<int>(DevExpress.Xpf.Bars.BarItemLinkMenuHeader.MinColCountProperty, typeof(DevExpress.Xpf.Bars.BarItemLinkMenuHeader)); } set { SetValue(DevExpress.Xpf.Bars.BarItemLinkMenuHeader.MinColCountProperty, value); } }
    }
}
