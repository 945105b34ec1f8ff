/*
 * Exposes the dependency properties of ListBoxEditSettings as plain CLR properties, so a style or
 * trigger for those settings can be written with typed members. Each value property reads through
 * GetValue, passing the dependency property field and ListBoxEditSettings as the owner type, and
 * writes through SetValue with the same field. In the style class, every value property has a
 * _Source twin that takes a MarkupExtension instead of a literal value and goes through GetSource_
 * and SetSource on the same field. The trigger extension repeats the value properties without any
 * _Source twins. Neither class declares a field, so all state sits behind the inherited accessors.
 */
using System;
using DevExpress.Xpf.TypedStyles;
using DevExpress.Xpf.Data;
using System.Windows;
using System.Windows.Controls;
using System.ComponentModel;
using DevExpress.Mvvm.UI;
using System.Windows.Markup;

namespace DevExpress.Xpf.Editors.Settings.TypedStyles {
    /// <summary>
    /// Style for ListBoxEditSettings, built on BaseEditSettingsStyle, adding twelve value
    /// properties, each paired with a MarkupExtension _Source property keyed by the same dependency
    /// property field.
    /// </summary>
    public class ListBoxEditSettingsStyle : BaseEditSettingsStyle {
        /// <summary>
        /// Reports ListBoxEditSettings as the target type; every GetValue call below passes that
        /// same type as owner, so changing one without the others would leave them naming different
        /// types.
        /// </summary>
        protected override Type GetTargetType() {
            return typeof(ListBoxEditSettings);
        }
        /// <summary>
        /// Boolean in the Behavior category. The getter hands AllowCollectionViewProperty and the
        /// owner type to GetValue and returns the result typed as bool; the setter hands the same
        /// field and the value to SetValue.
        /// </summary>
        [
        System.ComponentModel.Category("Behavior"),
        DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(ListBoxEditSettings), "AllowCollectionView")
        ]
        public bool AllowCollectionView {
            get { return GetValue<System.Boolean>(ListBoxEditSettings.AllowCollectionViewProperty, typeof(ListBoxEditSettings)); }
            set { SetValue(ListBoxEditSettings.AllowCollectionViewProperty, value); }
        }
        /// <summary>
        /// MarkupExtension twin of AllowCollectionView: GetSource_ and SetSource are keyed by the
        /// same AllowCollectionViewProperty field, so both members address one dependency property,
        /// one with a literal and one with an extension.
        /// </summary>
        [System.ComponentModel.Category("Behavior"),
        DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(ListBoxEditSettings), "AllowCollectionView")
        ]
        public System.Windows.Markup.MarkupExtension AllowCollectionView_Source {
            get { return GetSource_(ListBoxEditSettings.AllowCollectionViewProperty); }
            set { SetSource(ListBoxEditSettings.AllowCollectionViewProperty, value); }
        }
        /// <summary>
        /// Boolean with no Category attribute, unlike its neighbours; otherwise the same GetValue
        /// and SetValue pattern on AllowLiveDataShapingProperty.
        /// </summary>
        [
        DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(ListBoxEditSettings), "AllowLiveDataShaping")
        ]
        public bool AllowLiveDataShaping {
            get { return GetValue<System.Boolean>(ListBoxEditSettings.AllowLiveDataShapingProperty, typeof(ListBoxEditSettings)); }
            set { SetValue(ListBoxEditSettings.AllowLiveDataShapingProperty, value); }
        }
        /// <summary>
        /// MarkupExtension twin of AllowLiveDataShaping, also without a Category attribute, routed
        /// through GetSource_ and SetSource on the same field.
        /// </summary>
        [DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(ListBoxEditSettings), "AllowLiveDataShaping")
        ]
        public System.Windows.Markup.MarkupExtension AllowLiveDataShaping_Source {
            get { return GetSource_(ListBoxEditSettings.AllowLiveDataShapingProperty); }
            set { SetSource(ListBoxEditSettings.AllowLiveDataShapingProperty, value); }
        }
        /// <summary>
        /// Boolean in the Behavior category, read and written through
        /// AllowRejectUnknownValuesProperty with ListBoxEditSettings as the owner type on reads.
        /// </summary>
        [
        System.ComponentModel.Category("Behavior"),
        DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(ListBoxEditSettings), "AllowRejectUnknownValues")
        ]
        public bool AllowRejectUnknownValues {
            get { return GetValue<System.Boolean>(ListBoxEditSettings.AllowRejectUnknownValuesProperty, typeof(ListBoxEditSettings)); }
            set { SetValue(ListBoxEditSettings.AllowRejectUnknownValuesProperty, value); }
        }
        /// <summary>
        /// MarkupExtension twin of AllowRejectUnknownValues on the same dependency property field.
        /// </summary>
        [System.ComponentModel.Category("Behavior"),
        DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(ListBoxEditSettings), "AllowRejectUnknownValues")
        ]
        public System.Windows.Markup.MarkupExtension AllowRejectUnknownValues_Source {
            get { return GetSource_(ListBoxEditSettings.AllowRejectUnknownValuesProperty); }
            set { SetSource(ListBoxEditSettings.AllowRejectUnknownValuesProperty, value); }
        }
        /// <summary>
        /// String in the Data category; the setter passes the string to SetValue as given, so null
        /// or empty is not checked or replaced here.
        /// </summary>
        [
        System.ComponentModel.Category("Data"),
        DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(ListBoxEditSettings), "DisplayMember")
        ]
        public string DisplayMember {
            get { return GetValue<System.String>(ListBoxEditSettings.DisplayMemberProperty, typeof(ListBoxEditSettings)); }
            set { SetValue(ListBoxEditSettings.DisplayMemberProperty, value); }
        }
        /// <summary>
        /// MarkupExtension twin of DisplayMember, keyed by DisplayMemberProperty like the value
        /// property above.
        /// </summary>
        [System.ComponentModel.Category("Data"),
        DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(ListBoxEditSettings), "DisplayMember")
        ]
        public System.Windows.Markup.MarkupExtension DisplayMember_Source {
            get { return GetSource_(ListBoxEditSettings.DisplayMemberProperty); }
            set { SetSource(ListBoxEditSettings.DisplayMemberProperty, value); }
        }
        /// <summary>
        /// Typed as CriteriaOperator from DevExpress.Data.Filtering; the setter passes the object
        /// reference to SetValue without inspecting it, and a null criteria is not rejected here.
        /// </summary>
        [
        System.ComponentModel.Category("Behavior"),
        DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(ListBoxEditSettings), "FilterCriteria")
        ]
        public DevExpress.Data.Filtering.CriteriaOperator FilterCriteria {
            get { return GetValue<DevExpress.Data.Filtering.CriteriaOperator>(ListBoxEditSettings.FilterCriteriaProperty, typeof(ListBoxEditSettings)); }
            set { SetValue(ListBoxEditSettings.FilterCriteriaProperty, value); }
        }
        /// <summary>
        /// MarkupExtension twin of FilterCriteria on FilterCriteriaProperty.
        /// </summary>
        [System.ComponentModel.Category("Behavior"),
        DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(ListBoxEditSettings), "FilterCriteria")
        ]
        public System.Windows.Markup.MarkupExtension FilterCriteria_Source {
            get { return GetSource_(ListBoxEditSettings.FilterCriteriaProperty); }
            set { SetSource(ListBoxEditSettings.FilterCriteriaProperty, value); }
        }
        /// <summary>
        /// Boolean in the Behavior category, read through GetValue typed as System.Boolean and
        /// written through SetValue on IsSynchronizedWithCurrentItemProperty.
        /// </summary>
        [
        System.ComponentModel.Category("Behavior"),
        DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(ListBoxEditSettings), "IsSynchronizedWithCurrentItem")
        ]
        public bool IsSynchronizedWithCurrentItem {
            get { return GetValue<System.Boolean>(ListBoxEditSettings.IsSynchronizedWithCurrentItemProperty, typeof(ListBoxEditSettings)); }
            set { SetValue(ListBoxEditSettings.IsSynchronizedWithCurrentItemProperty, value); }
        }
        /// <summary>
        /// MarkupExtension twin of IsSynchronizedWithCurrentItem on the same field.
        /// </summary>
        [System.ComponentModel.Category("Behavior"),
        DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(ListBoxEditSettings), "IsSynchronizedWithCurrentItem")
        ]
        public System.Windows.Markup.MarkupExtension IsSynchronizedWithCurrentItem_Source {
            get { return GetSource_(ListBoxEditSettings.IsSynchronizedWithCurrentItemProperty); }
            set { SetSource(ListBoxEditSettings.IsSynchronizedWithCurrentItemProperty, value); }
        }
        /// <summary>
        /// ItemsPanelTemplate value in the Appearance category; the template object is handed to
        /// SetValue unchanged.
        /// </summary>
        [
        System.ComponentModel.Category("Appearance "),
        DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(ListBoxEditSettings), "ItemsPanel")
        ]
        public System.Windows.Controls.ItemsPanelTemplate ItemsPanel {
            get { return GetValue<System.Windows.Controls.ItemsPanelTemplate>(ListBoxEditSettings.ItemsPanelProperty, typeof(ListBoxEditSettings)); }
            set { SetValue(ListBoxEditSettings.ItemsPanelProperty, value); }
        }
        /// <summary>
        /// MarkupExtension twin of ItemsPanel on ItemsPanelProperty.
        /// </summary>
        [System.ComponentModel.Category("Appearance "),
        DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(ListBoxEditSettings), "ItemsPanel")
        ]
        public System.Windows.Markup.MarkupExtension ItemsPanel_Source {
            get { return GetSource_(ListBoxEditSettings.ItemsPanelProperty); }
            set { SetSource(ListBoxEditSettings.ItemsPanelProperty, value); }
        }
        /// <summary>
        /// Typed as object, so any value compiles here; no collection or type check happens before
        /// SetValue.
        /// </summary>
        [
        System.ComponentModel.Category("Data"),
        DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(ListBoxEditSettings), "ItemsSource")
        ]
        public System.Object ItemsSource {
            get { return GetValue<System.Object>(ListBoxEditSettings.ItemsSourceProperty, typeof(ListBoxEditSettings)); }
            set { SetValue(ListBoxEditSettings.ItemsSourceProperty, value); }
        }
        /// <summary>
        /// MarkupExtension twin of ItemsSource, keyed by ItemsSourceProperty.
        /// </summary>
        [System.ComponentModel.Category("Data"),
        DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(ListBoxEditSettings), "ItemsSource")
        ]
        public System.Windows.Markup.MarkupExtension ItemsSource_Source {
            get { return GetSource_(ListBoxEditSettings.ItemsSourceProperty); }
            set { SetSource(ListBoxEditSettings.ItemsSourceProperty, value); }
        }
        /// <summary>
        /// DataTemplate in the Appearance category, read and written through ItemTemplateProperty.
        /// </summary>
        [
        System.ComponentModel.Category("Appearance "),
        DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(ListBoxEditSettings), "ItemTemplate")
        ]
        public System.Windows.DataTemplate ItemTemplate {
            get { return GetValue<System.Windows.DataTemplate>(ListBoxEditSettings.ItemTemplateProperty, typeof(ListBoxEditSettings)); }
            set { SetValue(ListBoxEditSettings.ItemTemplateProperty, value); }
        }
        /// <summary>
        /// MarkupExtension twin of ItemTemplate on the same field.
        /// </summary>
        [System.ComponentModel.Category("Appearance "),
        DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(ListBoxEditSettings), "ItemTemplate")
        ]
        public System.Windows.Markup.MarkupExtension ItemTemplate_Source {
            get { return GetSource_(ListBoxEditSettings.ItemTemplateProperty); }
            set { SetSource(ListBoxEditSettings.ItemTemplateProperty, value); }
        }
        /// <summary>
        /// DataTemplateSelector in the Appearance category, read and written through
        /// ItemTemplateSelectorProperty.
        /// </summary>
        [
        System.ComponentModel.Category("Appearance "),
        DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(ListBoxEditSettings), "ItemTemplateSelector")
        ]
        public System.Windows.Controls.DataTemplateSelector ItemTemplateSelector {
            get { return GetValue<System.Windows.Controls.DataTemplateSelector>(ListBoxEditSettings.ItemTemplateSelectorProperty, typeof(ListBoxEditSettings)); }
            set { SetValue(ListBoxEditSettings.ItemTemplateSelectorProperty, value); }
        }
        /// <summary>
        /// MarkupExtension twin of ItemTemplateSelector on the same field.
        /// </summary>
        [System.ComponentModel.Category("Appearance "),
        DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(ListBoxEditSettings), "ItemTemplateSelector")
        ]
        public System.Windows.Markup.MarkupExtension ItemTemplateSelector_Source {
            get { return GetSource_(ListBoxEditSettings.ItemTemplateSelectorProperty); }
            set { SetSource(ListBoxEditSettings.ItemTemplateSelectorProperty, value); }
        }
        /// <summary>
        /// WPF SelectionMode enum in the Behavior category; the setter does no range check, so an
        /// integer cast to the enum reaches SetValue unchanged.
        /// </summary>
        [
        System.ComponentModel.Category("Behavior"),
        DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(ListBoxEditSettings), "SelectionMode")
        ]
        public System.Windows.Controls.SelectionMode SelectionMode {
            get { return GetValue<System.Windows.Controls.SelectionMode>(ListBoxEditSettings.SelectionModeProperty, typeof(ListBoxEditSettings)); }
            set { SetValue(ListBoxEditSettings.SelectionModeProperty, value); }
        }
        /// <summary>
        /// MarkupExtension twin of SelectionMode on SelectionModeProperty.
        /// </summary>
        [System.ComponentModel.Category("Behavior"),
        DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(ListBoxEditSettings), "SelectionMode")
        ]
        public System.Windows.Markup.MarkupExtension SelectionMode_Source {
            get { return GetSource_(ListBoxEditSettings.SelectionModeProperty); }
            set { SetSource(ListBoxEditSettings.SelectionModeProperty, value); }
        }
        /// <summary>
        /// String in the Data category, passed to SetValue as given, with null or empty not checked
        /// here.
        /// </summary>
        [
        System.ComponentModel.Category("Data"),
        DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(ListBoxEditSettings), "ValueMember")
        ]
        public string ValueMember {
            get { return GetValue<System.String>(ListBoxEditSettings.ValueMemberProperty, typeof(ListBoxEditSettings)); }
            set { SetValue(ListBoxEditSettings.ValueMemberProperty, value); }
        }
        /// <summary>
        /// MarkupExtension twin of ValueMember, keyed by ValueMemberProperty.
        /// </summary>
        [System.ComponentModel.Category("Data"),
        DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(ListBoxEditSettings), "ValueMember")
        ]
        public System.Windows.Markup.MarkupExtension ValueMember_Source {
            get { return GetSource_(ListBoxEditSettings.ValueMemberProperty); }
            set { SetSource(ListBoxEditSettings.ValueMemberProperty, value); }
        }
    }
    /// <summary>
    /// Trigger-side counterpart built on BaseEditSettingsTriggerExtension. It has the same twelve
    /// value properties with identical GetValue and SetValue calls and attributes but no _Source
    /// members, so each property here takes only a literal of its own type.
    /// </summary>
    public class ListBoxEditSettingsTriggerExtension : BaseEditSettingsTriggerExtension {
        [
        System.ComponentModel.Category("Behavior"),
        DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(ListBoxEditSettings), "AllowCollectionView")
        ]
        public bool AllowCollectionView {
            get { return GetValue<System.Boolean>(ListBoxEditSettings.AllowCollectionViewProperty, typeof(ListBoxEditSettings)); }
            set { SetValue(ListBoxEditSettings.AllowCollectionViewProperty, value); }
        }
        /// <summary>
        /// As in the style class, this one carries no Category attribute.
        /// </summary>
        [
        DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(ListBoxEditSettings), "AllowLiveDataShaping")
        ]
        public bool AllowLiveDataShaping {
            get { return GetValue<System.Boolean>(ListBoxEditSettings.AllowLiveDataShapingProperty, typeof(ListBoxEditSettings)); }
            set { SetValue(ListBoxEditSettings.AllowLiveDataShapingProperty, value); }
        }
        [
        System.ComponentModel.Category("Behavior"),
        DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(ListBoxEditSettings), "AllowRejectUnknownValues")
        ]
        public bool AllowRejectUnknownValues {
            get { return GetValue<System.Boolean>(ListBoxEditSettings.AllowRejectUnknownValuesProperty, typeof(ListBoxEditSettings)); }
            set { SetValue(ListBoxEditSettings.AllowRejectUnknownValuesProperty, value); }
        }
        [
        System.ComponentModel.Category("Data"),
        DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(ListBoxEditSettings), "DisplayMember")
        ]
        public string DisplayMember {
            get { return GetValue<System.String>(ListBoxEditSettings.DisplayMemberProperty, typeof(ListBoxEditSettings)); }
            set { SetValue(ListBoxEditSettings.DisplayMemberProperty, value); }
        }
        /// <summary>
        /// CriteriaOperator reference passed to SetValue unchecked, the same as on the style side.
        /// </summary>
        [
        System.ComponentModel.Category("Behavior"),
        DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(ListBoxEditSettings), "FilterCriteria")
        ]
        public DevExpress.Data.Filtering.CriteriaOperator FilterCriteria {
            get { return GetValue<DevExpress.Data.Filtering.CriteriaOperator>(ListBoxEditSettings.FilterCriteriaProperty, typeof(ListBoxEditSettings)); }
            set { SetValue(ListBoxEditSettings.FilterCriteriaProperty, value); }
        }
        [
        System.ComponentModel.Category("Behavior"),
        DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(ListBoxEditSettings), "IsSynchronizedWithCurrentItem")
        ]
        public bool IsSynchronizedWithCurrentItem {
            get { return GetValue<System.Boolean>(ListBoxEditSettings.IsSynchronizedWithCurrentItemProperty, typeof(ListBoxEditSettings)); }
            set { SetValue(ListBoxEditSettings.IsSynchronizedWithCurrentItemProperty, value); }
        }
        [
        System.ComponentModel.Category("Appearance "),
        DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(ListBoxEditSettings), "ItemsPanel")
        ]
        public System.Windows.Controls.ItemsPanelTemplate ItemsPanel {
            get { return GetValue<System.Windows.Controls.ItemsPanelTemplate>(ListBoxEditSettings.ItemsPanelProperty, typeof(ListBoxEditSettings)); }
            set { SetValue(ListBoxEditSettings.ItemsPanelProperty, value); }
        }
        /// <summary>
        /// Object-typed like its style twin, so no type check happens before SetValue.
        /// </summary>
        [
        System.ComponentModel.Category("Data"),
        DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(ListBoxEditSettings), "ItemsSource")
        ]
        public System.Object ItemsSource {
            get { return GetValue<System.Object>(ListBoxEditSettings.ItemsSourceProperty, typeof(ListBoxEditSettings)); }
            set { SetValue(ListBoxEditSettings.ItemsSourceProperty, value); }
        }
        [
        System.ComponentModel.Category("Appearance "),
        DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(ListBoxEditSettings), "ItemTemplate")
        ]
        public System.Windows.DataTemplate ItemTemplate {
            get { return GetValue<System.Windows.DataTemplate>(ListBoxEditSettings.ItemTemplateProperty, typeof(ListBoxEditSettings)); }
            set { SetValue(ListBoxEditSettings.ItemTemplateProperty, value); }
        }
        [
        System.ComponentModel.Category("Appearance "),
        DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(ListBoxEditSettings), "ItemTemplateSelector")
        ]
        public System.Windows.Controls.DataTemplateSelector ItemTemplateSelector {
            get { return GetValue<System.Windows.Controls.DataTemplateSelector>(ListBoxEditSettings.ItemTemplateSelectorProperty, typeof(ListBoxEditSettings)); }
            set { SetValue(ListBoxEditSettings.ItemTemplateSelectorProperty, value); }
        }
        /// <summary>
        /// Enum value passed through without a range check.
        /// </summary>
        [
        System.ComponentModel.Category("Behavior"),
        DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(ListBoxEditSettings), "SelectionMode")
        ]
        public System.Windows.Controls.SelectionMode SelectionMode {
            get { return GetValue<System.Windows.Controls.SelectionMode>(ListBoxEditSettings.SelectionModeProperty, typeof(ListBoxEditSettings)); }
            set { SetValue(ListBoxEditSettings.SelectionModeProperty, value); }
        }
        [
        System.ComponentModel.Category("Data"),
        DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(ListBoxEditSettings), "ValueMember")
        ]
        public string ValueMember {
            get { return GetValue<System.String>(ListBoxEditSettings.ValueMemberProperty, typeof(ListBoxEditSettings)); }
            set { SetValue(ListBoxEditSettings.ValueMemberProperty, value); }
        }
    }
}
