/*
 * Exposes ContentItem's dependency properties as typed CLR properties, once for a style and once
 * for a trigger. ContentItemStyle pairs every property with a _Source twin that takes a
 * MarkupExtension for the same dependency property. It also names ContentItem as its target type.
 * ContentItemTriggerExtension offers plain values only and adds IsDataBound. Both classes inherit
 * the layout-item members from their bases. They read and write through the inherited GetValue,
 * SetValue, GetSource_ and SetSource helpers, keyed by ContentItem's dependency property fields.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using DevExpress.Xpf.TypedStyles;
using DevExpress.Xpf.Docking;
namespace DevExpress.Xpf.Docking.TypedStyles {
/// <summary>
/// Adds four ContentItem-specific value and source pairs on top of the members inherited from
/// BaseLayoutItemStyle; the element type the style applies to comes from the GetTargetType override
/// below.
/// </summary>
public class ContentItemStyle : BaseLayoutItemStyle {
    /// <summary>
    /// Returns ContentItem as the style's target; a subclass that omits its own override keeps
    /// ContentItem as its target.
    /// </summary>
    protected override System.Type GetTargetType() {
        return typeof(ContentItem);
    }
    /// <summary>
    /// Content is typed object, so this class passes any value through to
    /// ContentItem.ContentProperty; the getter also passes typeof(ContentItem) as owner, while the
    /// setter passes only the property key.
    /// </summary>
    [DXTypedStyleDescription(typeof(ContentItem), "Content")]
    [System.ComponentModel.Category("Content")]
    public global::System.Object Content {
        get { return GetValue<global::System.Object>(ContentItem.ContentProperty, typeof(ContentItem)); }
        set {  SetValue(ContentItem.ContentProperty, value); }
    }
    /// <summary>
    /// The _Source form takes a markup extension, such as a Binding or a resource reference, in
    /// place of a literal, and targets the same ContentProperty as Content, so the two describe one
    /// property, not two.
    /// </summary>
    [System.ComponentModel.Category("Content")]
    [DXTypedStyleDescription(typeof(ContentItem), "Content")]
    public global::System.Windows.Markup.MarkupExtension Content_Source {
        get { return GetSource_(ContentItem.ContentProperty); }
        set { SetSource(ContentItem.ContentProperty, value); }
    }
    /// <summary>
    /// ContentTemplate and ContentTemplateSelector follow the same value-and-source pattern but,
    /// unlike Content, carry no Category attribute.
    /// </summary>
    [DXTypedStyleDescription(typeof(ContentItem), "ContentTemplate")]
    public global::System.Windows.DataTemplate ContentTemplate {
        get { return GetValue<global::System.Windows.DataTemplate>(ContentItem.ContentTemplateProperty, typeof(ContentItem)); }
        set {  SetValue(ContentItem.ContentTemplateProperty, value); }
    }
    [DXTypedStyleDescription(typeof(ContentItem), "ContentTemplate")]
    public global::System.Windows.Markup.MarkupExtension ContentTemplate_Source {
        get { return GetSource_(ContentItem.ContentTemplateProperty); }
        set { SetSource(ContentItem.ContentTemplateProperty, value); }
    }
    [DXTypedStyleDescription(typeof(ContentItem), "ContentTemplateSelector")]
    public global::System.Windows.Controls.DataTemplateSelector ContentTemplateSelector {
        get { return GetValue<global::System.Windows.Controls.DataTemplateSelector>(ContentItem.ContentTemplateSelectorProperty, typeof(ContentItem)); }
        set {  SetValue(ContentItem.ContentTemplateSelectorProperty, value); }
    }
    [DXTypedStyleDescription(typeof(ContentItem), "ContentTemplateSelector")]
    public global::System.Windows.Markup.MarkupExtension ContentTemplateSelector_Source {
        get { return GetSource_(ContentItem.ContentTemplateSelectorProperty); }
        set { SetSource(ContentItem.ContentTemplateSelectorProperty, value); }
    }
    /// <summary>
    /// FocusContentOnActivating is read as a bool; the value and its _Source twin share
    /// FocusContentOnActivatingProperty.
    /// </summary>
    [DXTypedStyleDescription(typeof(ContentItem), "FocusContentOnActivating")]
    public global::System.Boolean FocusContentOnActivating {
        get { return GetValue<global::System.Boolean>(ContentItem.FocusContentOnActivatingProperty, typeof(ContentItem)); }
        set {  SetValue(ContentItem.FocusContentOnActivatingProperty, value); }
    }
    [DXTypedStyleDescription(typeof(ContentItem), "FocusContentOnActivating")]
    public global::System.Windows.Markup.MarkupExtension FocusContentOnActivating_Source {
        get { return GetSource_(ContentItem.FocusContentOnActivatingProperty); }
        set { SetSource(ContentItem.FocusContentOnActivatingProperty, value); }
    }
}
}
namespace DevExpress.Xpf.Docking.TypedStyles {
    /// <summary>
    /// Mirrors the style's four value properties without any _Source twins and derives from
    /// BaseLayoutItemTriggerExtension, so trigger values are given as plain values only.
    /// </summary>
    public class ContentItemTriggerExtension : BaseLayoutItemTriggerExtension {
        [DXTypedStyleDescription(typeof(ContentItem), "Content")]
        [System.ComponentModel.Category("Content")]
        public global::System.Object Content {
            get { return GetValue<global::System.Object>(ContentItem.ContentProperty, typeof(ContentItem)); }
            set {  SetValue(ContentItem.ContentProperty, value); }
        }
        [DXTypedStyleDescription(typeof(ContentItem), "ContentTemplate")]
        public global::System.Windows.DataTemplate ContentTemplate {
            get { return GetValue<global::System.Windows.DataTemplate>(ContentItem.ContentTemplateProperty, typeof(ContentItem)); }
            set {  SetValue(ContentItem.ContentTemplateProperty, value); }
        }
        [DXTypedStyleDescription(typeof(ContentItem), "ContentTemplateSelector")]
        public global::System.Windows.Controls.DataTemplateSelector ContentTemplateSelector {
            get { return GetValue<global::System.Windows.Controls.DataTemplateSelector>(ContentItem.ContentTemplateSelectorProperty, typeof(ContentItem)); }
            set {  SetValue(ContentItem.ContentTemplateSelectorProperty, value); }
        }
        [DXTypedStyleDescription(typeof(ContentItem), "FocusContentOnActivating")]
        public global::System.Boolean FocusContentOnActivating {
            get { return GetValue<global::System.Boolean>(ContentItem.FocusContentOnActivatingProperty, typeof(ContentItem)); }
            set {  SetValue(ContentItem.FocusContentOnActivatingProperty, value); }
        }
        /// <summary>
        /// IsDataBound exists only on the trigger side; EditorBrowsable(Never) and Browsable(false)
        /// hide it from IntelliSense and property grids, but it can still be set from code or
        /// markup.
        /// </summary>
        [DXTypedStyleDescription(typeof(ContentItem), "IsDataBound")]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        [System.ComponentModel.Browsable(false)]
        public global::System.Boolean IsDataBound {
            get { return GetValue<global::System.Boolean>(ContentItem.IsDataBoundProperty, typeof(ContentItem)); }
            set {  SetValue(ContentItem.IsDataBoundProperty, value); }
        }
    }
}
