/*
 * Maps LabelItem's content-related dependency properties onto typed members for a style and a
 * trigger. LabelItemStyle pairs each of its five properties with a _Source twin that takes a
 * MarkupExtension. It reports LabelItem as its target, overriding the FixedItem target it
 * inherits. LabelItemTriggerExtension lists the same five as plain values and adds HasContent. All
 * access goes through the inherited GetValue, SetValue, GetSource_ and SetSource helpers, keyed by
 * LabelItem's dependency property fields.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using DevExpress.Xpf.TypedStyles;
using DevExpress.Xpf.Docking;
namespace DevExpress.Xpf.Docking.TypedStyles {
/// <summary>
/// Builds on FixedItemStyle, so a label style also carries the fixed-item and base layout-item
/// members. The properties below are keyed by LabelItem's own fields, not ContentItem's, even
/// though their names match those in ContentItemStyle.
/// </summary>
public class LabelItemStyle : FixedItemStyle {
    /// <summary>
    /// Without this override the style would inherit FixedItem as its target from FixedItemStyle.
    /// </summary>
    protected override System.Type GetTargetType() {
        return typeof(LabelItem);
    }
    /// <summary>
    /// Content is an object, so the style accepts any value; the getter also passes
    /// typeof(LabelItem) as owner, which the setter omits.
    /// </summary>
    [DXTypedStyleDescription(typeof(LabelItem), "Content")]
    [System.ComponentModel.Category("Content")]
    public global::System.Object Content {
        get { return GetValue<global::System.Object>(LabelItem.ContentProperty, typeof(LabelItem)); }
        set {  SetValue(LabelItem.ContentProperty, value); }
    }
    /// <summary>
    /// Both Content and Content_Source write to LabelItem.ContentProperty; the source form holds a
    /// markup extension such as a Binding in place of a literal value.
    /// </summary>
    [System.ComponentModel.Category("Content")]
    [DXTypedStyleDescription(typeof(LabelItem), "Content")]
    public global::System.Windows.Markup.MarkupExtension Content_Source {
        get { return GetSource_(LabelItem.ContentProperty); }
        set { SetSource(LabelItem.ContentProperty, value); }
    }
    /// <summary>
    /// Typed as the WPF HorizontalAlignment enum, so only Left, Center, Right and Stretch are valid
    /// values; this property and its _Source twin are both grouped under the Content category.
    /// </summary>
    [DXTypedStyleDescription(typeof(LabelItem), "ContentHorizontalAlignment")]
    [System.ComponentModel.Category("Content")]
    public global::System.Windows.HorizontalAlignment ContentHorizontalAlignment {
        get { return GetValue<global::System.Windows.HorizontalAlignment>(LabelItem.ContentHorizontalAlignmentProperty, typeof(LabelItem)); }
        set {  SetValue(LabelItem.ContentHorizontalAlignmentProperty, value); }
    }
    [System.ComponentModel.Category("Content")]
    [DXTypedStyleDescription(typeof(LabelItem), "ContentHorizontalAlignment")]
    public global::System.Windows.Markup.MarkupExtension ContentHorizontalAlignment_Source {
        get { return GetSource_(LabelItem.ContentHorizontalAlignmentProperty); }
        set { SetSource(LabelItem.ContentHorizontalAlignmentProperty, value); }
    }
    /// <summary>
    /// Unlike the content and alignment members around them, the template and selector pairs carry
    /// no Category attribute.
    /// </summary>
    [DXTypedStyleDescription(typeof(LabelItem), "ContentTemplate")]
    public global::System.Windows.DataTemplate ContentTemplate {
        get { return GetValue<global::System.Windows.DataTemplate>(LabelItem.ContentTemplateProperty, typeof(LabelItem)); }
        set {  SetValue(LabelItem.ContentTemplateProperty, value); }
    }
    [DXTypedStyleDescription(typeof(LabelItem), "ContentTemplate")]
    public global::System.Windows.Markup.MarkupExtension ContentTemplate_Source {
        get { return GetSource_(LabelItem.ContentTemplateProperty); }
        set { SetSource(LabelItem.ContentTemplateProperty, value); }
    }
    [DXTypedStyleDescription(typeof(LabelItem), "ContentTemplateSelector")]
    public global::System.Windows.Controls.DataTemplateSelector ContentTemplateSelector {
        get { return GetValue<global::System.Windows.Controls.DataTemplateSelector>(LabelItem.ContentTemplateSelectorProperty, typeof(LabelItem)); }
        set {  SetValue(LabelItem.ContentTemplateSelectorProperty, value); }
    }
    [DXTypedStyleDescription(typeof(LabelItem), "ContentTemplateSelector")]
    public global::System.Windows.Markup.MarkupExtension ContentTemplateSelector_Source {
        get { return GetSource_(LabelItem.ContentTemplateSelectorProperty); }
        set { SetSource(LabelItem.ContentTemplateSelectorProperty, value); }
    }
    /// <summary>
    /// Mirrors the horizontal case with the VerticalAlignment values Top, Center, Bottom and
    /// Stretch; both the value and its _Source twin are in the Content category.
    /// </summary>
    [DXTypedStyleDescription(typeof(LabelItem), "ContentVerticalAlignment")]
    [System.ComponentModel.Category("Content")]
    public global::System.Windows.VerticalAlignment ContentVerticalAlignment {
        get { return GetValue<global::System.Windows.VerticalAlignment>(LabelItem.ContentVerticalAlignmentProperty, typeof(LabelItem)); }
        set {  SetValue(LabelItem.ContentVerticalAlignmentProperty, value); }
    }
    [DXTypedStyleDescription(typeof(LabelItem), "ContentVerticalAlignment")]
    [System.ComponentModel.Category("Content")]
    public global::System.Windows.Markup.MarkupExtension ContentVerticalAlignment_Source {
        get { return GetSource_(LabelItem.ContentVerticalAlignmentProperty); }
        set { SetSource(LabelItem.ContentVerticalAlignmentProperty, value); }
    }
}
}
namespace DevExpress.Xpf.Docking.TypedStyles {
    /// <summary>
    /// Repeats the five LabelItem value properties without _Source twins and inherits from
    /// FixedItemTriggerExtension, matching the style chain one level down.
    /// </summary>
    public class LabelItemTriggerExtension : FixedItemTriggerExtension {
        [DXTypedStyleDescription(typeof(LabelItem), "Content")]
        [System.ComponentModel.Category("Content")]
        public global::System.Object Content {
            get { return GetValue<global::System.Object>(LabelItem.ContentProperty, typeof(LabelItem)); }
            set {  SetValue(LabelItem.ContentProperty, value); }
        }
        [System.ComponentModel.Category("Content")]
        [DXTypedStyleDescription(typeof(LabelItem), "ContentHorizontalAlignment")]
        public global::System.Windows.HorizontalAlignment ContentHorizontalAlignment {
            get { return GetValue<global::System.Windows.HorizontalAlignment>(LabelItem.ContentHorizontalAlignmentProperty, typeof(LabelItem)); }
            set {  SetValue(LabelItem.ContentHorizontalAlignmentProperty, value); }
        }
        [DXTypedStyleDescription(typeof(LabelItem), "ContentTemplate")]
        public global::System.Windows.DataTemplate ContentTemplate {
            get { return GetValue<global::System.Windows.DataTemplate>(LabelItem.ContentTemplateProperty, typeof(LabelItem)); }
            set {  SetValue(LabelItem.ContentTemplateProperty, value); }
        }
        [DXTypedStyleDescription(typeof(LabelItem), "ContentTemplateSelector")]
        public global::System.Windows.Controls.DataTemplateSelector ContentTemplateSelector {
            get { return GetValue<global::System.Windows.Controls.DataTemplateSelector>(LabelItem.ContentTemplateSelectorProperty, typeof(LabelItem)); }
            set {  SetValue(LabelItem.ContentTemplateSelectorProperty, value); }
        }
        [System.ComponentModel.Category("Content")]
        [DXTypedStyleDescription(typeof(LabelItem), "ContentVerticalAlignment")]
        public global::System.Windows.VerticalAlignment ContentVerticalAlignment {
            get { return GetValue<global::System.Windows.VerticalAlignment>(LabelItem.ContentVerticalAlignmentProperty, typeof(LabelItem)); }
            set {  SetValue(LabelItem.ContentVerticalAlignmentProperty, value); }
        }
        /// <summary>
        /// HasContent is the one trigger property with no style counterpart; it is a plain bool
        /// keyed by LabelItem.HasContentProperty.
        /// </summary>
        [DXTypedStyleDescription(typeof(LabelItem), "HasContent")]
        public global::System.Boolean HasContent {
            get { return GetValue<global::System.Boolean>(LabelItem.HasContentProperty, typeof(LabelItem)); }
            set {  SetValue(LabelItem.HasContentProperty, value); }
        }
    }
}
