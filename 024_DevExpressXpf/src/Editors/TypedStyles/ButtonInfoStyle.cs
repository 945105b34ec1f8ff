/*
 * Exposes the dependency properties of ButtonInfo as typed CLR properties, so a style aimed at
 * ButtonInfo can be written with checked property names and value types. Each of the nine value
 * properties reads through GetValue<T>, given the ButtonInfo dependency property and the
 * ButtonInfo type, and writes through SetValue with the same property. Each one also has a _Source
 * twin of type MarkupExtension that goes through GetSource_ and SetSource on that same dependency
 * property. The twin gives a place for a markup extension such as a binding instead of a literal
 * value.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Markup;
using DevExpress.Xpf.Core;
using DevExpress.Xpf.Core.Native;
using DevExpress.Xpf.TypedStyles;
using System.ComponentModel;
namespace DevExpress.Xpf.Editors.TypedStyles {
    /// <summary>
    /// Adds only properties declared on ButtonInfo. To follow the pattern, a new ButtonInfo
    /// property gets a value property and a _Source twin here, plus a matching value property in
    /// ButtonInfoTriggerExtension.
    /// </summary>
    public class ButtonInfoStyle : ButtonInfoBaseStyle {
        /// <summary>
        /// Names the type this style is aimed at. Keep it in step with the owner type that every
        /// accessor below passes to GetValue.
        /// </summary>
        protected override Type GetTargetType() { return typeof(ButtonInfo); }
        /// <summary>
        /// Category groups the member in a designer's property grid. DXTypedStyleDescription
        /// records the owner type and the name "ButtonKind", which matches the dependency property
        /// the accessors use.
        /// </summary>
        [Category("Behavior"), DXTypedStyleDescription(typeof(ButtonInfo), "ButtonKind")]
        public ButtonKind ButtonKind { get { return GetValue<ButtonKind>(ButtonInfo.ButtonKindProperty, typeof(ButtonInfo)); } set { SetValue(ButtonInfo.ButtonKindProperty, value); } }
        /// <summary>
        /// Carries the same attributes as the value property, so the two appear together. The
        /// getter goes through GetSource_ rather than GetValue, so it yields a MarkupExtension, not
        /// a ButtonKind.
        /// </summary>
        [Category("Behavior"), DXTypedStyleDescription(typeof(ButtonInfo), "ButtonKind")]
        public System.Windows.Markup.MarkupExtension ButtonKind_Source { get { return GetSource_(ButtonInfo.ButtonKindProperty); } set { SetSource(ButtonInfo.ButtonKindProperty, value); } }
        /// <summary>
        /// Command, CommandParameter and CommandTarget share the "Action" category.
        /// CommandParameter is typed object, so this class passes any value, null included,
        /// straight to SetValue.
        /// </summary>
        [Category("Action"), DXTypedStyleDescription(typeof(ButtonInfo), "Command")]
        public ICommand Command { get { return GetValue<ICommand>(ButtonInfo.CommandProperty, typeof(ButtonInfo)); } set { SetValue(ButtonInfo.CommandProperty, value); } }
        [Category("Action"), DXTypedStyleDescription(typeof(ButtonInfo), "Command")]
        public System.Windows.Markup.MarkupExtension Command_Source { get { return GetSource_(ButtonInfo.CommandProperty); } set { SetSource(ButtonInfo.CommandProperty, value); } }
        [Category("Action"), DXTypedStyleDescription(typeof(ButtonInfo), "CommandParameter")]
        public object CommandParameter { get { return GetValue<object>(ButtonInfo.CommandParameterProperty, typeof(ButtonInfo)); } set { SetValue(ButtonInfo.CommandParameterProperty, value); } }
        [Category("Action"), DXTypedStyleDescription(typeof(ButtonInfo), "CommandParameter")]
        public System.Windows.Markup.MarkupExtension CommandParameter_Source { get { return GetSource_(ButtonInfo.CommandParameterProperty); } set { SetSource(ButtonInfo.CommandParameterProperty, value); } }
        [Category("Action"), DXTypedStyleDescription(typeof(ButtonInfo), "CommandTarget")]
        public IInputElement CommandTarget { get { return GetValue<IInputElement>(ButtonInfo.CommandTargetProperty, typeof(ButtonInfo)); } set { SetValue(ButtonInfo.CommandTargetProperty, value); } }
        [Category("Action"), DXTypedStyleDescription(typeof(ButtonInfo), "CommandTarget")]
        public System.Windows.Markup.MarkupExtension CommandTarget_Source { get { return GetSource_(ButtonInfo.CommandTargetProperty); } set { SetSource(ButtonInfo.CommandTargetProperty, value); } }
        [Category("Content"), DXTypedStyleDescription(typeof(ButtonInfo), "Content")]
        public object Content { get { return GetValue<object>(ButtonInfo.ContentProperty, typeof(ButtonInfo)); } set { SetValue(ButtonInfo.ContentProperty, value); } }
        [Category("Content"), DXTypedStyleDescription(typeof(ButtonInfo), "Content")]
        public System.Windows.Markup.MarkupExtension Content_Source { get { return GetSource_(ButtonInfo.ContentProperty); } set { SetSource(ButtonInfo.ContentProperty, value); } }
        /// <summary>
        /// Browsable(false) hides this member and ContentTemplate, with their _Source twins, from
        /// property browsers. They can still be set from code and markup.
        /// </summary>
        [Browsable(false), DXTypedStyleDescription(typeof(ButtonInfo), "ContentRenderTemplate")]
        public RenderTemplate ContentRenderTemplate { get { return GetValue<RenderTemplate>(ButtonInfo.ContentRenderTemplateProperty, typeof(ButtonInfo)); } set { SetValue(ButtonInfo.ContentRenderTemplateProperty, value); } }
        [Browsable(false), DXTypedStyleDescription(typeof(ButtonInfo), "ContentRenderTemplate")]
        public System.Windows.Markup.MarkupExtension ContentRenderTemplate_Source { get { return GetSource_(ButtonInfo.ContentRenderTemplateProperty); } set { SetSource(ButtonInfo.ContentRenderTemplateProperty, value); } }
        [Browsable(false), DXTypedStyleDescription(typeof(ButtonInfo), "ContentTemplate")]
        public DataTemplate ContentTemplate { get { return GetValue<DataTemplate>(ButtonInfo.ContentTemplateProperty, typeof(ButtonInfo)); } set { SetValue(ButtonInfo.ContentTemplateProperty, value); } }
        [Browsable(false), DXTypedStyleDescription(typeof(ButtonInfo), "ContentTemplate")]
        public System.Windows.Markup.MarkupExtension ContentTemplate_Source { get { return GetSource_(ButtonInfo.ContentTemplateProperty); } set { SetSource(ButtonInfo.ContentTemplateProperty, value); } }
        [Category("Appearance"), DXTypedStyleDescription(typeof(ButtonInfo), "GlyphKind")]
        public GlyphKind GlyphKind { get { return GetValue<GlyphKind>(ButtonInfo.GlyphKindProperty, typeof(ButtonInfo)); } set { SetValue(ButtonInfo.GlyphKindProperty, value); } }
        [Category("Appearance"), DXTypedStyleDescription(typeof(ButtonInfo), "GlyphKind")]
        public System.Windows.Markup.MarkupExtension GlyphKind_Source { get { return GetSource_(ButtonInfo.GlyphKindProperty); } set { SetSource(ButtonInfo.GlyphKindProperty, value); } }
        /// <summary>
        /// IsChecked is typed bool?, so a style can set null as a third state besides true and
        /// false.
        /// </summary>
        [Category("Common Properties"), DXTypedStyleDescription(typeof(ButtonInfo), "IsChecked")]
        public bool? IsChecked { get { return GetValue<bool?>(ButtonInfo.IsCheckedProperty, typeof(ButtonInfo)); } set { SetValue(ButtonInfo.IsCheckedProperty, value); } }
        [Category("Common Properties"), DXTypedStyleDescription(typeof(ButtonInfo), "IsChecked")]
        public System.Windows.Markup.MarkupExtension IsChecked_Source { get { return GetSource_(ButtonInfo.IsCheckedProperty); } set { SetSource(ButtonInfo.IsCheckedProperty, value); } }
    }
}
