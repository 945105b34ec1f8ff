/*
 * Gives triggers the same seven SpinButtonInfo properties as SpinButtonInfoStyle. Each reads
 * through GetValue<T>, given the SpinButtonInfo dependency property and type, and writes through
 * SetValue. Unlike the style, it has no MarkupExtension _Source members and no GetTargetType
 * override.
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
    /// Derives from ButtonInfoBaseTriggerExtension, like ButtonInfoTriggerExtension. Keep names,
    /// types and attributes in line with SpinButtonInfoStyle so that a property set in a style can
    /// also be set in a trigger.
    /// </summary>
    public class SpinButtonInfoTriggerExtension : ButtonInfoBaseTriggerExtension {
        [Category("Action"), DXTypedStyleDescription(typeof(SpinButtonInfo), "SpinDownCommand")]
        public ICommand SpinDownCommand { get { return GetValue<ICommand>(SpinButtonInfo.SpinDownCommandProperty, typeof(SpinButtonInfo)); } set { SetValue(SpinButtonInfo.SpinDownCommandProperty, value); } }
        [Category("Action"), DXTypedStyleDescription(typeof(SpinButtonInfo), "SpinDownCommandParameter")]
        public object SpinDownCommandParameter { get { return GetValue<object>(SpinButtonInfo.SpinDownCommandParameterProperty, typeof(SpinButtonInfo)); } set { SetValue(SpinButtonInfo.SpinDownCommandParameterProperty, value); } }
        [Category("Action"), DXTypedStyleDescription(typeof(SpinButtonInfo), "SpinDownCommandTarget")]
        public IInputElement SpinDownCommandTarget { get { return GetValue<IInputElement>(SpinButtonInfo.SpinDownCommandTargetProperty, typeof(SpinButtonInfo)); } set { SetValue(SpinButtonInfo.SpinDownCommandTargetProperty, value); } }
        /// <summary>
        /// The only "Appearance" member; the rest are the up and down command trios.
        /// </summary>
        [Category("Appearance"), DXTypedStyleDescription(typeof(SpinButtonInfo), "SpinStyle")]
        public SpinStyle SpinStyle { get { return GetValue<SpinStyle>(SpinButtonInfo.SpinStyleProperty, typeof(SpinButtonInfo)); } set { SetValue(SpinButtonInfo.SpinStyleProperty, value); } }
        [Category("Action"), DXTypedStyleDescription(typeof(SpinButtonInfo), "SpinUpCommand")]
        public ICommand SpinUpCommand { get { return GetValue<ICommand>(SpinButtonInfo.SpinUpCommandProperty, typeof(SpinButtonInfo)); } set { SetValue(SpinButtonInfo.SpinUpCommandProperty, value); } }
        [Category("Action"), DXTypedStyleDescription(typeof(SpinButtonInfo), "SpinUpCommandParameter")]
        public object SpinUpCommandParameter { get { return GetValue<object>(SpinButtonInfo.SpinUpCommandParameterProperty, typeof(SpinButtonInfo)); } set { SetValue(SpinButtonInfo.SpinUpCommandParameterProperty, value); } }
        /// <summary>
        /// Typed IInputElement, like SpinDownCommandTarget, so either target may be any input
        /// element or null.
        /// </summary>
        [Category("Action"), DXTypedStyleDescription(typeof(SpinButtonInfo), "SpinUpCommandTarget")]
        public IInputElement SpinUpCommandTarget { get { return GetValue<IInputElement>(SpinButtonInfo.SpinUpCommandTargetProperty, typeof(SpinButtonInfo)); } set { SetValue(SpinButtonInfo.SpinUpCommandTargetProperty, value); } }
    }
}
