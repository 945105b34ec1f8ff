/*
 * Lets a trigger extension assign PopupBaseEdit's popup properties with compile-time types. Each
 * CLR property reads through GetValue with PopupBaseEdit as the owner type and writes through
 * SetValue under PopupBaseEdit's dependency property field. It covers the same popup properties as
 * PopupBaseEditStyle, but it has no MarkupExtension companions and no events. It adds
 * ActualPopupHeight, ActualPopupMinWidth and ActualPopupWidth. The button-edit properties come
 * from the ButtonEditTriggerExtension base.
 */
using DevExpress.Xpf.TypedStyles;
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;

namespace DevExpress.Xpf.Editors.TypedStyles
{
    /// <summary>
    /// Derives from ButtonEditTriggerExtension, whose base chain supplies the SetValue these
    /// setters call. This class declares no fields and no methods beyond the property accessors.
    /// </summary>
    public class PopupBaseEditTriggerExtension : ButtonEditTriggerExtension
    {
        /// <summary>
        /// Same attribute pairing as in the style: PopupBaseEdit plus the property name as a
        /// string. The string and the AllowRecreatePopupContentProperty reference must change
        /// together if the dependency property is renamed. As plain bool, it always writes true or
        /// false.
        /// </summary>
        [DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(PopupBaseEdit), "AllowRecreatePopupContent")]
        public bool AllowRecreatePopupContent { get { return this.GetValue<bool>(PopupBaseEdit.AllowRecreatePopupContentProperty, typeof(PopupBaseEdit)); } set { SetValue(PopupBaseEdit.AllowRecreatePopupContentProperty, value); } }
        [DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(PopupBaseEdit), "ClosePopupOnClickMode")]
        public Nullable<PopupCloseMode> ClosePopupOnClickMode { get { return this.GetValue<Nullable<PopupCloseMode>>(PopupBaseEdit.ClosePopupOnClickModeProperty, typeof(PopupBaseEdit)); } set { SetValue(PopupBaseEdit.ClosePopupOnClickModeProperty, value); } }
        [DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(PopupBaseEdit), "FocusPopupOnOpen")]
        public Nullable<bool> FocusPopupOnOpen { get { return this.GetValue<Nullable<bool>>(PopupBaseEdit.FocusPopupOnOpenProperty, typeof(PopupBaseEdit)); } set { SetValue(PopupBaseEdit.FocusPopupOnOpenProperty, value); } }
        [DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(PopupBaseEdit), "IgnorePopupSizeConstraints")]
        public Nullable<bool> IgnorePopupSizeConstraints { get { return this.GetValue<Nullable<bool>>(PopupBaseEdit.IgnorePopupSizeConstraintsProperty, typeof(PopupBaseEdit)); } set { SetValue(PopupBaseEdit.IgnorePopupSizeConstraintsProperty, value); } }
        /// <summary>
        /// IsPopupOpen keeps the Common Properties category here, so the trigger and the style
        /// group it the same way in a property grid.
        /// </summary>
        [DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(PopupBaseEdit), "IsPopupOpen")]
        [Category("Common Properties")]
        public bool IsPopupOpen { get { return this.GetValue<bool>(PopupBaseEdit.IsPopupOpenProperty, typeof(PopupBaseEdit)); } set { SetValue(PopupBaseEdit.IsPopupOpenProperty, value); } }
        /// <summary>
        /// The top-area, bottom-area, container and popup templates stay Browsable(false) as in the
        /// style. PopupContentTemplate is the only template left visible.
        /// </summary>
        [DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(PopupBaseEdit), "PopupBottomAreaTemplate")]
        [Browsable(false)]
        public ControlTemplate PopupBottomAreaTemplate { get { return this.GetValue<ControlTemplate>(PopupBaseEdit.PopupBottomAreaTemplateProperty, typeof(PopupBaseEdit)); } set { SetValue(PopupBaseEdit.PopupBottomAreaTemplateProperty, value); } }
        [DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(PopupBaseEdit), "PopupContentContainerTemplate")]
        [Browsable(false)]
        public ControlTemplate PopupContentContainerTemplate { get { return this.GetValue<ControlTemplate>(PopupBaseEdit.PopupContentContainerTemplateProperty, typeof(PopupBaseEdit)); } set { SetValue(PopupBaseEdit.PopupContentContainerTemplateProperty, value); } }
        [DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(PopupBaseEdit), "PopupContentTemplate")]
        public ControlTemplate PopupContentTemplate { get { return this.GetValue<ControlTemplate>(PopupBaseEdit.PopupContentTemplateProperty, typeof(PopupBaseEdit)); } set { SetValue(PopupBaseEdit.PopupContentTemplateProperty, value); } }
        /// <summary>
        /// PopupFooterButtons is nullable, so a trigger can write null for it. The double size
        /// properties that follow can only write a number.
        /// </summary>
        [DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(PopupBaseEdit), "PopupFooterButtons")]
        [Category("Behavior")]
        public Nullable<PopupFooterButtons> PopupFooterButtons { get { return this.GetValue<Nullable<PopupFooterButtons>>(PopupBaseEdit.PopupFooterButtonsProperty, typeof(PopupBaseEdit)); } set { SetValue(PopupBaseEdit.PopupFooterButtonsProperty, value); } }
        [DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(PopupBaseEdit), "PopupHeight")]
        [Category("Appearance")]
        public double PopupHeight { get { return this.GetValue<double>(PopupBaseEdit.PopupHeightProperty, typeof(PopupBaseEdit)); } set { SetValue(PopupBaseEdit.PopupHeightProperty, value); } }
        /// <summary>
        /// Minimum and maximum sizes are separate keys here too. A trigger setting PopupMinWidth =
        /// 150 and PopupMaxWidth = 100 passes both numbers to SetValue unchanged.
        /// </summary>
        [DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(PopupBaseEdit), "PopupMaxHeight")]
        [Category("Appearance")]
        public double PopupMaxHeight { get { return this.GetValue<double>(PopupBaseEdit.PopupMaxHeightProperty, typeof(PopupBaseEdit)); } set { SetValue(PopupBaseEdit.PopupMaxHeightProperty, value); } }
        [DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(PopupBaseEdit), "PopupMaxWidth")]
        [Category("Appearance")]
        public double PopupMaxWidth { get { return this.GetValue<double>(PopupBaseEdit.PopupMaxWidthProperty, typeof(PopupBaseEdit)); } set { SetValue(PopupBaseEdit.PopupMaxWidthProperty, value); } }
        [DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(PopupBaseEdit), "PopupMinHeight")]
        [Category("Appearance")]
        public double PopupMinHeight { get { return this.GetValue<double>(PopupBaseEdit.PopupMinHeightProperty, typeof(PopupBaseEdit)); } set { SetValue(PopupBaseEdit.PopupMinHeightProperty, value); } }
        [DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(PopupBaseEdit), "PopupMinWidth")]
        [Category("Appearance")]
        public double PopupMinWidth { get { return this.GetValue<double>(PopupBaseEdit.PopupMinWidthProperty, typeof(PopupBaseEdit)); } set { SetValue(PopupBaseEdit.PopupMinWidthProperty, value); } }
        [DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(PopupBaseEdit), "PopupTemplate")]
        [Browsable(false)]
        public ControlTemplate PopupTemplate { get { return this.GetValue<ControlTemplate>(PopupBaseEdit.PopupTemplateProperty, typeof(PopupBaseEdit)); } set { SetValue(PopupBaseEdit.PopupTemplateProperty, value); } }
        [DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(PopupBaseEdit), "PopupTopAreaTemplate")]
        [Browsable(false)]
        public ControlTemplate PopupTopAreaTemplate { get { return this.GetValue<ControlTemplate>(PopupBaseEdit.PopupTopAreaTemplateProperty, typeof(PopupBaseEdit)); } set { SetValue(PopupBaseEdit.PopupTopAreaTemplateProperty, value); } }
        [DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(PopupBaseEdit), "PopupWidth")]
        [Category("Appearance")]
        public double PopupWidth { get { return this.GetValue<double>(PopupBaseEdit.PopupWidthProperty, typeof(PopupBaseEdit)); } set { SetValue(PopupBaseEdit.PopupWidthProperty, value); } }
        /// <summary>
        /// ShowSizeGrip and StaysPopupOpen accept null as well as true or false, matching their
        /// types in the style class.
        /// </summary>
        [DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(PopupBaseEdit), "ShowSizeGrip")]
        [Category("Behavior")]
        public Nullable<bool> ShowSizeGrip { get { return this.GetValue<Nullable<bool>>(PopupBaseEdit.ShowSizeGripProperty, typeof(PopupBaseEdit)); } set { SetValue(PopupBaseEdit.ShowSizeGripProperty, value); } }
        [DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(PopupBaseEdit), "StaysPopupOpen")]
        public Nullable<bool> StaysPopupOpen { get { return this.GetValue<Nullable<bool>>(PopupBaseEdit.StaysPopupOpenProperty, typeof(PopupBaseEdit)); } set { SetValue(PopupBaseEdit.StaysPopupOpenProperty, value); } }
        /// <summary>
        /// ActualPopupHeight has no counterpart in PopupBaseEditStyle. Its setter writes
        /// ActualPopupHeightProperty through SetValue like any other property here, and its getter
        /// reads it back with GetValue.
        /// </summary>
        [DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(PopupBaseEdit), "ActualPopupHeight")]
        [Category("Appearance")]
        public double ActualPopupHeight { get { return this.GetValue<double>(PopupBaseEdit.ActualPopupHeightProperty, typeof(PopupBaseEdit)); } set { SetValue(PopupBaseEdit.ActualPopupHeightProperty, value); } }
        /// <summary>
        /// ActualPopupMinWidth is hidden from the property grid, while ActualPopupHeight and
        /// ActualPopupWidth are listed under Appearance.
        /// </summary>
        [DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(PopupBaseEdit), "ActualPopupMinWidth")]
        [Browsable(false)]
        public double ActualPopupMinWidth { get { return this.GetValue<double>(PopupBaseEdit.ActualPopupMinWidthProperty, typeof(PopupBaseEdit)); } set { SetValue(PopupBaseEdit.ActualPopupMinWidthProperty, value); } }
        /// <summary>
        /// ActualPopupWidth completes the three added members. Its Appearance category places it
        /// beside PopupWidth and PopupHeight in a property grid.
        /// </summary>
        [DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(PopupBaseEdit), "ActualPopupWidth")]
        [Category("Appearance")]
        public double ActualPopupWidth { get { return this.GetValue<double>(PopupBaseEdit.ActualPopupWidthProperty, typeof(PopupBaseEdit)); } set { SetValue(PopupBaseEdit.ActualPopupWidthProperty, value); } }
    }
}
