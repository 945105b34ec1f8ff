/*
 * Exposes SpinButtonInfo's dependency properties as typed CLR properties for a style aimed at
 * SpinButtonInfo. The up and down directions each get a command, a parameter and a target, and one
 * shared SpinStyle completes seven value properties. Each value property reads with GetValue<T>,
 * given the SpinButtonInfo dependency property and type, and writes with SetValue. Each also has a
 * MarkupExtension _Source twin that goes through GetSource_ and SetSource on the same property.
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
    /// Sits on the same base as ButtonInfoStyle, but has a separate command trio for each spin
    /// direction instead of one Command, CommandParameter and CommandTarget.
    /// </summary>
    public class SpinButtonInfoStyle : ButtonInfoBaseStyle {
        /// <summary>
        /// Keep this as SpinButtonInfo, the owner type that every accessor below passes to
        /// GetValue.
        /// </summary>
        protected override Type GetTargetType() { return typeof(SpinButtonInfo); }
        /// <summary>
        /// The down trio (SpinDownCommand, SpinDownCommandParameter, SpinDownCommandTarget) mirrors
        /// the up trio further down. A change to one direction usually needs the same change to the
        /// other, and to SpinButtonInfoTriggerExtension.
        /// </summary>
        [Category("Action"), DXTypedStyleDescription(typeof(SpinButtonInfo), "SpinDownCommand")]
        public ICommand SpinDownCommand { get { return GetValue<ICommand>(SpinButtonInfo.SpinDownCommandProperty, typeof(SpinButtonInfo)); } set { SetValue(SpinButtonInfo.SpinDownCommandProperty, value); } }
        /// <summary>
        /// Typed MarkupExtension, so a binding to a command can be given here, while
        /// SpinDownCommand itself takes only an ICommand instance.
        /// </summary>
        [Category("Action"), DXTypedStyleDescription(typeof(SpinButtonInfo), "SpinDownCommand")]
        public System.Windows.Markup.MarkupExtension SpinDownCommand_Source { get { return GetSource_(SpinButtonInfo.SpinDownCommandProperty); } set { SetSource(SpinButtonInfo.SpinDownCommandProperty, value); } }
        [Category("Action"), DXTypedStyleDescription(typeof(SpinButtonInfo), "SpinDownCommandParameter")]
        public object SpinDownCommandParameter { get { return GetValue<object>(SpinButtonInfo.SpinDownCommandParameterProperty, typeof(SpinButtonInfo)); } set { SetValue(SpinButtonInfo.SpinDownCommandParameterProperty, value); } }
        [Category("Action"), DXTypedStyleDescription(typeof(SpinButtonInfo), "SpinDownCommandParameter")]
        public System.Windows.Markup.MarkupExtension SpinDownCommandParameter_Source { get { return GetSource_(SpinButtonInfo.SpinDownCommandParameterProperty); } set { SetSource(SpinButtonInfo.SpinDownCommandParameterProperty, value); } }
        [Category("Action"), DXTypedStyleDescription(typeof(SpinButtonInfo), "SpinDownCommandTarget")]
        public IInputElement SpinDownCommandTarget { get { return GetValue<IInputElement>(SpinButtonInfo.SpinDownCommandTargetProperty, typeof(SpinButtonInfo)); } set { SetValue(SpinButtonInfo.SpinDownCommandTargetProperty, value); } }
        [Category("Action"), DXTypedStyleDescription(typeof(SpinButtonInfo), "SpinDownCommandTarget")]
        public System.Windows.Markup.MarkupExtension SpinDownCommandTarget_Source { get { return GetSource_(SpinButtonInfo.SpinDownCommandTargetProperty); } set { SetSource(SpinButtonInfo.SpinDownCommandTargetProperty, value); } }
        /// <summary>
        /// SpinStyle is the only member that is not a command and is grouped under "Appearance"
        /// rather than "Action".
        /// </summary>
        [Category("Appearance"), DXTypedStyleDescription(typeof(SpinButtonInfo), "SpinStyle")]
        public SpinStyle SpinStyle { get { return GetValue<SpinStyle>(SpinButtonInfo.SpinStyleProperty, typeof(SpinButtonInfo)); } set { SetValue(SpinButtonInfo.SpinStyleProperty, value); } }
        [Category("Appearance"), DXTypedStyleDescription(typeof(SpinButtonInfo), "SpinStyle")]
        public System.Windows.Markup.MarkupExtension SpinStyle_Source { get { return GetSource_(SpinButtonInfo.SpinStyleProperty); } set { SetSource(SpinButtonInfo.SpinStyleProperty, value); } }
        /// <summary>
        /// Has the same shape as SpinDownCommand but uses the SpinUp dependency properties.
        /// Swapping the Up and Down fields while copying would wire a style to the wrong direction.
        /// </summary>
        [Category("Action"), DXTypedStyleDescription(typeof(SpinButtonInfo), "SpinUpCommand")]
        public ICommand SpinUpCommand { get { return GetValue<ICommand>(SpinButtonInfo.SpinUpCommandProperty, typeof(SpinButtonInfo)); } set { SetValue(SpinButtonInfo.SpinUpCommandProperty, value); } }
        [Category("Action"), DXTypedStyleDescription(typeof(SpinButtonInfo), "SpinUpCommand")]
        public System.Windows.Markup.MarkupExtension SpinUpCommand_Source { get { return GetSource_(SpinButtonInfo.SpinUpCommandProperty); } set { SetSource(SpinButtonInfo.SpinUpCommandProperty, value); } }
        [Category("Action"), DXTypedStyleDescription(typeof(SpinButtonInfo), "SpinUpCommandParameter")]
        public object SpinUpCommandParameter { get { return GetValue<object>(SpinButtonInfo.SpinUpCommandParameterProperty, typeof(SpinButtonInfo)); } set { SetValue(SpinButtonInfo.SpinUpCommandParameterProperty, value); } }
        [Category("Action"), DXTypedStyleDescription(typeof(SpinButtonInfo), "SpinUpCommandParameter")]
        public System.Windows.Markup.MarkupExtension SpinUpCommandParameter_Source { get { return GetSource_(SpinButtonInfo.SpinUpCommandParameterProperty); } set { SetSource(SpinButtonInfo.SpinUpCommandParameterProperty, value); } }
        [Category("Action"), DXTypedStyleDescription(typeof(SpinButtonInfo), "SpinUpCommandTarget")]
        public IInputElement SpinUpCommandTarget { get { return GetValue<IInputElement>(SpinButtonInfo.SpinUpCommandTargetProperty, typeof(SpinButtonInfo)); } set { SetValue(SpinButtonInfo.SpinUpCommandTargetProperty, value); } }
        [Category("Action"), DXTypedStyleDescription(typeof(SpinButtonInfo), "SpinUpCommandTarget")]
        public System.Windows.Markup.MarkupExtension SpinUpCommandTarget_Source { get { return GetSource_(SpinButtonInfo.SpinUpCommandTargetProperty); } set { SetSource(SpinButtonInfo.SpinUpCommandTargetProperty, value); } }
    }
}
