/*
 * Exposes PasswordBoxEdit dependency properties and one event as typed members for styles and
 * triggers on that editor. The style class, built on TextEditBaseStyle, pairs each of its four
 * value properties with a MarkupExtension _Source twin and forwards handler subscription for
 * CustomPasswordStrength to AddHandler and RemoveHandler. The trigger extension, built on
 * TextEditBaseTriggerExtension, has the same four value properties plus PasswordStrength, which
 * the style does not expose, and has neither _Source twins nor the event. Every value accessor
 * hands the dependency property field to the inherited GetValue or SetValue, and reads also pass
 * PasswordBoxEdit as the owner type.
 */
using System;
using DevExpress.Xpf.TypedStyles;
using DevExpress.Xpf.Data;
using System.Windows;
using System.Windows.Controls;
using DevExpress.Mvvm.UI;
using System.Windows.Markup;

namespace DevExpress.Xpf.Editors.TypedStyles {
    /// <summary>
    /// Style whose GetTargetType names PasswordBoxEdit, the same type each getter below passes as
    /// owner to GetValue.
    /// </summary>
    public class PasswordBoxEditStyle : TextEditBaseStyle {
        protected override Type GetTargetType() {
            return typeof(PasswordBoxEdit);
        }
        /// <summary>
        /// DataTemplate read and written through CapsLockWarningToolTipTemplateProperty; the
        /// template object goes to SetValue unchanged.
        /// </summary>
        [
        DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(PasswordBoxEdit), "CapsLockWarningToolTipTemplate")
        ]
        public System.Windows.DataTemplate CapsLockWarningToolTipTemplate {
            get { return GetValue<System.Windows.DataTemplate>(PasswordBoxEdit.CapsLockWarningToolTipTemplateProperty, typeof(PasswordBoxEdit)); }
            set { SetValue(PasswordBoxEdit.CapsLockWarningToolTipTemplateProperty, value); }
        }
        /// <summary>
        /// MarkupExtension twin of CapsLockWarningToolTipTemplate on the same field.
        /// </summary>
        [DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(PasswordBoxEdit), "CapsLockWarningToolTipTemplate")
        ]
        public System.Windows.Markup.MarkupExtension CapsLockWarningToolTipTemplate_Source {
            get { return GetSource_(PasswordBoxEdit.CapsLockWarningToolTipTemplateProperty); }
            set { SetSource(PasswordBoxEdit.CapsLockWarningToolTipTemplateProperty, value); }
        }
        /// <summary>
        /// String passed to SetValue as given, so a null or empty value is not filtered here.
        /// </summary>
        [
        DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(PasswordBoxEdit), "Password")
        ]
        public string Password {
            get { return GetValue<System.String>(PasswordBoxEdit.PasswordProperty, typeof(PasswordBoxEdit)); }
            set { SetValue(PasswordBoxEdit.PasswordProperty, value); }
        }
        /// <summary>
        /// MarkupExtension twin of Password on PasswordProperty.
        /// </summary>
        [
        DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(PasswordBoxEdit), "Password")
        ]
        public System.Windows.Markup.MarkupExtension Password_Source {
            get { return GetSource_(PasswordBoxEdit.PasswordProperty); }
            set { SetSource(PasswordBoxEdit.PasswordProperty, value); }
        }
        /// <summary>
        /// Char read and written through PasswordCharProperty on PasswordBoxEdit, a different field
        /// from the one on PasswordBoxEditSettings.
        /// </summary>
        [
        DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(PasswordBoxEdit), "PasswordChar")
        ]
        public char PasswordChar {
            get { return GetValue<System.Char>(PasswordBoxEdit.PasswordCharProperty, typeof(PasswordBoxEdit)); }
            set { SetValue(PasswordBoxEdit.PasswordCharProperty, value); }
        }
        /// <summary>
        /// MarkupExtension twin of PasswordChar on the same field.
        /// </summary>
        [DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(PasswordBoxEdit), "PasswordChar")
        ]
        public System.Windows.Markup.MarkupExtension PasswordChar_Source {
            get { return GetSource_(PasswordBoxEdit.PasswordCharProperty); }
            set { SetSource(PasswordBoxEdit.PasswordCharProperty, value); }
        }
        /// <summary>
        /// Boolean read through GetValue typed as System.Boolean and written through SetValue on
        /// ShowCapsLockWarningToolTipProperty.
        /// </summary>
        [
        DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(PasswordBoxEdit), "ShowCapsLockWarningToolTip")
        ]
        public bool ShowCapsLockWarningToolTip {
            get { return GetValue<System.Boolean>(PasswordBoxEdit.ShowCapsLockWarningToolTipProperty, typeof(PasswordBoxEdit)); }
            set { SetValue(PasswordBoxEdit.ShowCapsLockWarningToolTipProperty, value); }
        }
        /// <summary>
        /// MarkupExtension twin of ShowCapsLockWarningToolTip on the same field.
        /// </summary>
        [DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(PasswordBoxEdit), "ShowCapsLockWarningToolTip")
        ]
        public System.Windows.Markup.MarkupExtension ShowCapsLockWarningToolTip_Source {
            get { return GetSource_(PasswordBoxEdit.ShowCapsLockWarningToolTipProperty); }
            set { SetSource(PasswordBoxEdit.ShowCapsLockWarningToolTipProperty, value); }
        }
        /// <summary>
        /// Event accessors keyed by the CustomPasswordStrengthEvent identifier: add passes the
        /// handler to AddHandler and remove passes it to RemoveHandler, so this class keeps no
        /// delegate field of its own.
        /// </summary>
        [
        DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(PasswordBoxEdit), "CustomPasswordStrength")
        ]
        public event CustomPasswordStrengthEventHandler CustomPasswordStrength {
            add { AddHandler(PasswordBoxEdit.CustomPasswordStrengthEvent, value); }
            remove { RemoveHandler(PasswordBoxEdit.CustomPasswordStrengthEvent, value); }
        }
    }
    /// <summary>
    /// Trigger counterpart; the value properties mirror the style class, minus the _Source twins
    /// and the event.
    /// </summary>
    public class PasswordBoxEditTriggerExtension : TextEditBaseTriggerExtension {
        [DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(PasswordBoxEdit), "CapsLockWarningToolTipTemplate")
        ]
        public System.Windows.DataTemplate CapsLockWarningToolTipTemplate {
            get { return GetValue<System.Windows.DataTemplate>(PasswordBoxEdit.CapsLockWarningToolTipTemplateProperty, typeof(PasswordBoxEdit)); }
            set { SetValue(PasswordBoxEdit.CapsLockWarningToolTipTemplateProperty, value); }
        }
        [
        DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(PasswordBoxEdit), "Password")
        ]
        public string Password {
            get { return GetValue<System.String>(PasswordBoxEdit.PasswordProperty, typeof(PasswordBoxEdit)); }
            set { SetValue(PasswordBoxEdit.PasswordProperty, value); }
        }
        [
        DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(PasswordBoxEdit), "PasswordChar")
        ]
        public char PasswordChar {
            get { return GetValue<System.Char>(PasswordBoxEdit.PasswordCharProperty, typeof(PasswordBoxEdit)); }
            set { SetValue(PasswordBoxEdit.PasswordCharProperty, value); }
        }
        [
        DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(PasswordBoxEdit), "ShowCapsLockWarningToolTip")
        ]
        public bool ShowCapsLockWarningToolTip {
            get { return GetValue<System.Boolean>(PasswordBoxEdit.ShowCapsLockWarningToolTipProperty, typeof(PasswordBoxEdit)); }
            set { SetValue(PasswordBoxEdit.ShowCapsLockWarningToolTipProperty, value); }
        }
        /// <summary>
        /// Found only on the trigger side; read with DevExpress.Xpf.Editors.PasswordStrength as the
        /// GetValue type argument and written through PasswordStrengthProperty.
        /// </summary>
        [
        DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(PasswordBoxEdit), "PasswordStrength")
        ]
        public PasswordStrength PasswordStrength {
            get { return GetValue<DevExpress.Xpf.Editors.PasswordStrength>(PasswordBoxEdit.PasswordStrengthProperty, typeof(PasswordBoxEdit)); }
            set { SetValue(PasswordBoxEdit.PasswordStrengthProperty, value); }
        }
    }
}
