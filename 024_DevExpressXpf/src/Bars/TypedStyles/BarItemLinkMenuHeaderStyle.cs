/*
 * Style class for BarItemLinkMenuHeader, built on BarItemLinkStyle so it inherits that class's
 * members and adds the header-specific ones. Each added property reads and writes through the
 * inherited helpers, using the matching static property field of BarItemLinkMenuHeader as its key.
 * The properties come in pairs: a typed value property and a _Source property that takes a
 * MarkupExtension for the same key. The Content and ContentTemplate pairs are kept but marked
 * obsolete and hidden from editors, while ItemsOrientation and MinColCount are regular members.
 */
namespace DevExpress.Xpf.Bars.TypedStyles {
    public class BarItemLinkMenuHeaderStyle : DevExpress.Xpf.Bars.TypedStyles.BarItemLinkStyle {
        /// <summary>
        /// Narrows the target type from the one set by the base style to BarItemLinkMenuHeader,
        /// matching the owner type that the getters below pass in.
        /// </summary>
        protected override System.Type GetTargetType() {
            return typeof(DevExpress.Xpf.Bars.BarItemLinkMenuHeader);
        }
        /// <summary>
        /// Obsolete with false as its second argument, so code that uses this property compiles
        /// with a warning rather than an error. EditorBrowsable Never and Browsable false keep it
        /// out of IntelliSense and property grids. The message names UserContent as the
        /// replacement.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        [System.ComponentModel.Browsable(false)]
        [DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(DevExpress.Xpf.Bars.BarItemLinkMenuHeader), "Content")]
        [System.Obsolete("This property is obsolete. Use the UserContent property instead.", false)]
        public object Content { get { return GetValue<object>(DevExpress.Xpf.Bars.BarItemLinkMenuHeader.ContentProperty, typeof(DevExpress.Xpf.Bars.BarItemLinkMenuHeader)); } set { SetValue(DevExpress.Xpf.Bars.BarItemLinkMenuHeader.ContentProperty, value); } }
        /// <summary>
        /// Carries the same four attributes as Content, so both routes to ContentProperty are
        /// deprecated and hidden together.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        [System.ComponentModel.Browsable(false)]
        [DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(DevExpress.Xpf.Bars.BarItemLinkMenuHeader), "Content")]
        [System.Obsolete("This property is obsolete. Use the UserContent property instead.", false)]
        public System.Windows.Markup.MarkupExtension Content_Source { get { return GetSource_(DevExpress.Xpf.Bars.BarItemLinkMenuHeader.ContentProperty); } set { SetSource(DevExpress.Xpf.Bars.BarItemLinkMenuHeader.ContentProperty, value); } }
        /// <summary>
        /// Deprecated and hidden the same way as Content, but its message points to
        /// BarItemMenuHeader.ContentTemplate rather than UserContent. The value is typed as a
        /// DataTemplate.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        [System.ComponentModel.Browsable(false)]
        [DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(DevExpress.Xpf.Bars.BarItemLinkMenuHeader), "ContentTemplate")]
        [System.Obsolete("This property is obsolete. Use the BarItemMenuHeader.ContentTemplate property instead.", false)]
        public System.Windows.DataTemplate ContentTemplate { get { return GetValue<System.Windows.DataTemplate>(DevExpress.Xpf.Bars.BarItemLinkMenuHeader.ContentTemplateProperty, typeof(DevExpress.Xpf.Bars.BarItemLinkMenuHeader)); } set { SetValue(DevExpress.Xpf.Bars.BarItemLinkMenuHeader.ContentTemplateProperty, value); } }
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        [System.ComponentModel.Browsable(false)]
        [DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(DevExpress.Xpf.Bars.BarItemLinkMenuHeader), "ContentTemplate")]
        [System.Obsolete("This property is obsolete. Use the BarItemMenuHeader.ContentTemplate property instead.", false)]
        public System.Windows.Markup.MarkupExtension ContentTemplate_Source { get { return GetSource_(DevExpress.Xpf.Bars.BarItemLinkMenuHeader.ContentTemplateProperty); } set { SetSource(DevExpress.Xpf.Bars.BarItemLinkMenuHeader.ContentTemplateProperty, value); } }
        /// <summary>
        /// Typed as the HeaderOrientation enum from DevExpress.Xpf.Core, so code assigns one of its
        /// named values rather than a raw number.
        /// </summary>
        [DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(DevExpress.Xpf.Bars.BarItemLinkMenuHeader), "ItemsOrientation")]
        public DevExpress.Xpf.Core.HeaderOrientation ItemsOrientation { get { return GetValue<DevExpress.Xpf.Core.HeaderOrientation>(DevExpress.Xpf.Bars.BarItemLinkMenuHeader.ItemsOrientationProperty, typeof(DevExpress.Xpf.Bars.BarItemLinkMenuHeader)); } set { SetValue(DevExpress.Xpf.Bars.BarItemLinkMenuHeader.ItemsOrientationProperty, value); } }
        [DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(DevExpress.Xpf.Bars.BarItemLinkMenuHeader), "ItemsOrientation")]
        public System.Windows.Markup.MarkupExtension ItemsOrientation_Source { get { return GetSource_(DevExpress.Xpf.Bars.BarItemLinkMenuHeader.ItemsOrientationProperty); } set { SetSource(DevExpress.Xpf.Bars.BarItemLinkMenuHeader.ItemsOrientationProperty, value); } }
        /// <summary>
        /// A plain int with no range check in this wrapper. Any value, negative included, is handed
        /// straight to SetValue with MinColCountProperty as the key.
        /// </summary>
        [DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(DevExpress.Xpf.Bars.BarItemLinkMenuHeader), "MinColCount")]
        public int MinColCount { get { return GetValue<int>(DevExpress.Xpf.Bars.BarItemLinkMenuHeader.MinColCountProperty, typeof(DevExpress.Xpf.Bars.BarItemLinkMenuHeader)); } set { SetValue(DevExpress.Xpf.Bars.BarItemLinkMenuHeader.MinColCountProperty, value); } }
        [DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(DevExpress.Xpf.Bars.BarItemLinkMenuHeader), "MinColCount")]
        public System.Windows.Markup.MarkupExtension MinColCount_Source { get { return GetSource_(DevExpress.Xpf.Bars.BarItemLinkMenuHeader.MinColCountProperty); } set { SetSource(DevExpress.Xpf.Bars.BarItemLinkMenuHeader.MinColCountProperty, value); } }
    }
}
