/*
 * Exposes the two PasswordBoxEditSettings dependency properties, MaxLength and PasswordChar, as
 * typed CLR members for styles and triggers. The style class gives each a value property and a
 * MarkupExtension _Source twin, while the trigger extension has only the value properties. Every
 * accessor passes the dependency property field to the inherited GetValue, SetValue, GetSource_ or
 * SetSource, and reads also pass PasswordBoxEditSettings as the owner type.
 */
using System;
using DevExpress.Xpf.TypedStyles;
using DevExpress.Xpf.Data;
using System.Windows;
using System.Windows.Controls;
using DevExpress.Mvvm.UI;
using System.Windows.Markup;

namespace DevExpress.Xpf.Editors.Settings.TypedStyles {
    /// <summary>
    /// Style built on BaseEditSettingsStyle; GetTargetType reports PasswordBoxEditSettings,
    /// matching the owner type given to each GetValue call.
    /// </summary>
    public class PasswordBoxEditSettingsStyle : BaseEditSettingsStyle {
        protected override Type GetTargetType() {
            return typeof(PasswordBoxEditSettings);
        }
        /// <summary>
        /// Int32 read and written through MaxLengthProperty; the setter does no range check, so
        /// zero or negative values reach SetValue as given.
        /// </summary>
        [
        DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(PasswordBoxEditSettings), "MaxLength")
        ]
        public int MaxLength {
            get { return GetValue<System.Int32>(PasswordBoxEditSettings.MaxLengthProperty, typeof(PasswordBoxEditSettings)); }
            set { SetValue(PasswordBoxEditSettings.MaxLengthProperty, value); }
        }
        /// <summary>
        /// MarkupExtension twin of MaxLength on the same field.
        /// </summary>
        [
        DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(PasswordBoxEditSettings), "MaxLength")
        ]
        public System.Windows.Markup.MarkupExtension MaxLength_Source {
            get { return GetSource_(PasswordBoxEditSettings.MaxLengthProperty); }
            set { SetSource(PasswordBoxEditSettings.MaxLengthProperty, value); }
        }
        /// <summary>
        /// Char read and written through PasswordCharProperty; any char value reaches SetValue
        /// unchanged.
        /// </summary>
        [
        DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(PasswordBoxEditSettings), "PasswordChar")
        ]
        public char PasswordChar {
            get { return GetValue<System.Char>(PasswordBoxEditSettings.PasswordCharProperty, typeof(PasswordBoxEditSettings)); }
            set { SetValue(PasswordBoxEditSettings.PasswordCharProperty, value); }
        }
        /// <summary>
        /// MarkupExtension twin of PasswordChar on PasswordCharProperty.
        /// </summary>
        [
        DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(PasswordBoxEditSettings), "PasswordChar")
        ]
        public System.Windows.Markup.MarkupExtension PasswordChar_Source {
            get { return GetSource_(PasswordBoxEditSettings.PasswordCharProperty); }
            set { SetSource(PasswordBoxEditSettings.PasswordCharProperty, value); }
        }
    }
    /// <summary>
    /// Trigger counterpart on BaseEditSettingsTriggerExtension with the same two value properties
    /// and no _Source twins.
    /// </summary>
    public class PasswordBoxEditSettingsTriggerExtension : BaseEditSettingsTriggerExtension {
        [
        DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(PasswordBoxEditSettings), "MaxLength")
        ]
        public int MaxLength {
            get { return GetValue<System.Int32>(PasswordBoxEditSettings.MaxLengthProperty, typeof(PasswordBoxEditSettings)); }
            set { SetValue(PasswordBoxEditSettings.MaxLengthProperty, value); }
        }
        [
        DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(PasswordBoxEditSettings), "PasswordChar")
        ]
        public char PasswordChar {
            get { return GetValue<System.Char>(PasswordBoxEditSettings.PasswordCharProperty, typeof(PasswordBoxEditSettings)); }
            set { SetValue(PasswordBoxEditSettings.PasswordCharProperty, value); }
        }
    }
}
