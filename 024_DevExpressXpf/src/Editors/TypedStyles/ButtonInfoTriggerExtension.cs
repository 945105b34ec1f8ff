/*
 * Mirrors ButtonInfoStyle's nine ButtonInfo properties for use in triggers. Each getter calls
 * GetValue<T> with the ButtonInfo dependency property and the ButtonInfo type, and each setter
 * calls SetValue with that property. There is no MarkupExtension-typed _Source twin for any of
 * them, and the class does not override GetTargetType.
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
    /// Keep this property set in step with ButtonInfoStyle: each value property there has one here
    /// with the same name, type, attributes and dependency property.
    /// </summary>
    public class ButtonInfoTriggerExtension : ButtonInfoBaseTriggerExtension {
        /// <summary>
        /// The Category and description attributes match those on ButtonInfoStyle.ButtonKind, so
        /// designers group the members of both classes the same way.
        /// </summary>
        [Category("Behavior"), DXTypedStyleDescription(typeof(ButtonInfo), "ButtonKind")]
        public ButtonKind ButtonKind { get { return GetValue<ButtonKind>(ButtonInfo.ButtonKindProperty, typeof(ButtonInfo)); } set { SetValue(ButtonInfo.ButtonKindProperty, value); } }
        [Category("Action"), DXTypedStyleDescription(typeof(ButtonInfo), "Command")]
        public ICommand Command { get { return GetValue<ICommand>(ButtonInfo.CommandProperty, typeof(ButtonInfo)); } set { SetValue(ButtonInfo.CommandProperty, value); } }
        [Category("Action"), DXTypedStyleDescription(typeof(ButtonInfo), "CommandParameter")]
        public object CommandParameter { get { return GetValue<object>(ButtonInfo.CommandParameterProperty, typeof(ButtonInfo)); } set { SetValue(ButtonInfo.CommandParameterProperty, value); } }
        [Category("Action"), DXTypedStyleDescription(typeof(ButtonInfo), "CommandTarget")]
        public IInputElement CommandTarget { get { return GetValue<IInputElement>(ButtonInfo.CommandTargetProperty, typeof(ButtonInfo)); } set { SetValue(ButtonInfo.CommandTargetProperty, value); } }
        [Category("Content"), DXTypedStyleDescription(typeof(ButtonInfo), "Content")]
        public object Content { get { return GetValue<object>(ButtonInfo.ContentProperty, typeof(ButtonInfo)); } set { SetValue(ButtonInfo.ContentProperty, value); } }
        [Browsable(false), DXTypedStyleDescription(typeof(ButtonInfo), "ContentRenderTemplate")]
        public RenderTemplate ContentRenderTemplate { get { return GetValue<RenderTemplate>(ButtonInfo.ContentRenderTemplateProperty, typeof(ButtonInfo)); } set { SetValue(ButtonInfo.ContentRenderTemplateProperty, value); } }
        [Browsable(false), DXTypedStyleDescription(typeof(ButtonInfo), "ContentTemplate")]
        public DataTemplate ContentTemplate { get { return GetValue<DataTemplate>(ButtonInfo.ContentTemplateProperty, typeof(ButtonInfo)); } set { SetValue(ButtonInfo.ContentTemplateProperty, value); } }
        [Category("Appearance"), DXTypedStyleDescription(typeof(ButtonInfo), "GlyphKind")]
        public GlyphKind GlyphKind { get { return GetValue<GlyphKind>(ButtonInfo.GlyphKindProperty, typeof(ButtonInfo)); } set { SetValue(ButtonInfo.GlyphKindProperty, value); } }
        /// <summary>
        /// Typed bool?, so a trigger can set null as well as true or false.
        /// </summary>
        [Category("Common Properties"), DXTypedStyleDescription(typeof(ButtonInfo), "IsChecked")]
        public bool? IsChecked { get { return GetValue<bool?>(ButtonInfo.IsCheckedProperty, typeof(ButtonInfo)); } set { SetValue(ButtonInfo.IsCheckedProperty, value); } }
    }
}
