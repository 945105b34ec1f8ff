/*
 * Gives PopupBaseEdit a strongly typed style. Each popup-related dependency property of
 * PopupBaseEdit appears as a CLR property. Its getter reads through GetValue with PopupBaseEdit as
 * the owner type, and its setter passes the value to SetValue under the same dependency property
 * field. Each value property also has a MarkupExtension companion ending in _Source that uses
 * GetSource_ and SetSource instead, so XAML can supply a binding or resource for that key rather
 * than a literal. The four events forward handler subscriptions to AddHandler and RemoveHandler
 * with PopupBaseEdit's routed event identifiers. The class declares no fields, and no member
 * depends on another being set first.
 */
using DevExpress.Xpf.TypedStyles;
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;

namespace DevExpress.Xpf.Editors.TypedStyles
{
    /// <summary>
    /// Builds on ButtonEditStyle, so the button-edit properties stay available beside the popup
    /// ones added here. The unqualified SetValue, SetSource, GetSource_, AddHandler and
    /// RemoveHandler calls resolve to members of that base chain.
    /// </summary>
    public class PopupBaseEditStyle : ButtonEditStyle
    {
        /// <summary>
        /// Reports PopupBaseEdit as the type the style applies to, replacing whatever
        /// ButtonEditStyle reports. A subclass written for an editor derived from PopupBaseEdit has
        /// to override this again, or its style keeps reporting PopupBaseEdit.
        /// </summary>
        protected override Type GetTargetType()
        {
            return typeof(PopupBaseEdit);
        }
        
        /// <summary>
        /// The description attribute pairs this property with PopupBaseEdit and the name string
        /// "AllowRecreatePopupContent". That string and the AllowRecreatePopupContentProperty field
        /// reference are separate, so a rename on PopupBaseEdit needs both changed together. The
        /// type is plain bool, so an assignment always sends true or false to SetValue, never null.
        /// </summary>
        [DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(PopupBaseEdit), "AllowRecreatePopupContent")]
        public bool AllowRecreatePopupContent { get { return this.GetValue<bool>(PopupBaseEdit.AllowRecreatePopupContentProperty, typeof(PopupBaseEdit)); } set { SetValue(PopupBaseEdit.AllowRecreatePopupContentProperty, value); } }
        /// <summary>
        /// Companion of AllowRecreatePopupContent. It stores a MarkupExtension through SetSource
        /// under the same dependency property key, and reads it back with GetSource_ rather than
        /// GetValue. The short and fully qualified attribute spellings name the same attribute type
        /// because of the using directive.
        /// </summary>
        [DXTypedStyleDescription(typeof(PopupBaseEdit), "AllowRecreatePopupContent")]
        public MarkupExtension AllowRecreatePopupContent_Source { get { return GetSource_(PopupBaseEdit.AllowRecreatePopupContentProperty); } set { SetSource(PopupBaseEdit.AllowRecreatePopupContentProperty, value); } }
        /// <summary>
        /// Nullable, unlike the bool above. Assigning null sends null to SetValue for
        /// ClosePopupOnClickModeProperty, while assigning a PopupCloseMode member sends that
        /// member.
        /// </summary>
        [DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(PopupBaseEdit), "ClosePopupOnClickMode")]
        public Nullable<PopupCloseMode> ClosePopupOnClickMode { get { return this.GetValue<Nullable<PopupCloseMode>>(PopupBaseEdit.ClosePopupOnClickModeProperty, typeof(PopupBaseEdit)); } set { SetValue(PopupBaseEdit.ClosePopupOnClickModeProperty, value); } }
        [DXTypedStyleDescription(typeof(PopupBaseEdit), "ClosePopupOnClickMode")]
        public MarkupExtension ClosePopupOnClickMode_Source { get { return GetSource_(PopupBaseEdit.ClosePopupOnClickModeProperty); } set { SetSource(PopupBaseEdit.ClosePopupOnClickModeProperty, value); } }
        /// <summary>
        /// FocusPopupOnOpen, IgnorePopupSizeConstraints, ShowSizeGrip and StaysPopupOpen are all
        /// Nullable&lt;bool&gt;, so each accepts true, false or null. The getter names
        /// Nullable&lt;bool&gt; explicitly as the GetValue type argument, so changing the property
        /// type means changing that argument too.
        /// </summary>
        [DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(PopupBaseEdit), "FocusPopupOnOpen")]
        public Nullable<bool> FocusPopupOnOpen { get { return this.GetValue<Nullable<bool>>(PopupBaseEdit.FocusPopupOnOpenProperty, typeof(PopupBaseEdit)); } set { SetValue(PopupBaseEdit.FocusPopupOnOpenProperty, value); } }
        [DXTypedStyleDescription(typeof(PopupBaseEdit), "FocusPopupOnOpen")]
        public MarkupExtension FocusPopupOnOpen_Source { get { return GetSource_(PopupBaseEdit.FocusPopupOnOpenProperty); } set { SetSource(PopupBaseEdit.FocusPopupOnOpenProperty, value); } }
        [DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(PopupBaseEdit), "IgnorePopupSizeConstraints")]
        public Nullable<bool> IgnorePopupSizeConstraints { get { return this.GetValue<Nullable<bool>>(PopupBaseEdit.IgnorePopupSizeConstraintsProperty, typeof(PopupBaseEdit)); } set { SetValue(PopupBaseEdit.IgnorePopupSizeConstraintsProperty, value); } }
        [DXTypedStyleDescription(typeof(PopupBaseEdit), "IgnorePopupSizeConstraints")]
        public MarkupExtension IgnorePopupSizeConstraints_Source { get { return GetSource_(PopupBaseEdit.IgnorePopupSizeConstraintsProperty); } set { SetSource(PopupBaseEdit.IgnorePopupSizeConstraintsProperty, value); } }
        /// <summary>
        /// Category comes from System.ComponentModel and only groups the member in a designer's
        /// property grid. IsPopupOpen and its _Source companion both carry it, so they are listed
        /// together.
        /// </summary>
        [DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(PopupBaseEdit), "IsPopupOpen")]
        [Category("Common Properties")]
        public bool IsPopupOpen { get { return this.GetValue<bool>(PopupBaseEdit.IsPopupOpenProperty, typeof(PopupBaseEdit)); } set { SetValue(PopupBaseEdit.IsPopupOpenProperty, value); } }
        [DXTypedStyleDescription(typeof(PopupBaseEdit), "IsPopupOpen")]
        [Category("Common Properties")]
        public MarkupExtension IsPopupOpen_Source { get { return GetSource_(PopupBaseEdit.IsPopupOpenProperty); } set { SetSource(PopupBaseEdit.IsPopupOpenProperty, value); } }
        /// <summary>
        /// Browsable(false) hides this template from a designer's property grid, but it remains a
        /// public property that XAML or code can set. The companion below repeats both attributes,
        /// so the pair stays hidden together.
        /// </summary>
        [DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(PopupBaseEdit), "PopupBottomAreaTemplate")]
        [Browsable(false)]
        public ControlTemplate PopupBottomAreaTemplate { get { return this.GetValue<ControlTemplate>(PopupBaseEdit.PopupBottomAreaTemplateProperty, typeof(PopupBaseEdit)); } set { SetValue(PopupBaseEdit.PopupBottomAreaTemplateProperty, value); } }
        [DXTypedStyleDescription(typeof(PopupBaseEdit), "PopupBottomAreaTemplate")]
        [Browsable(false)]
        public MarkupExtension PopupBottomAreaTemplate_Source { get { return GetSource_(PopupBaseEdit.PopupBottomAreaTemplateProperty); } set { SetSource(PopupBaseEdit.PopupBottomAreaTemplateProperty, value); } }
        [DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(PopupBaseEdit), "PopupContentContainerTemplate")]
        [Browsable(false)]
        public ControlTemplate PopupContentContainerTemplate { get { return this.GetValue<ControlTemplate>(PopupBaseEdit.PopupContentContainerTemplateProperty, typeof(PopupBaseEdit)); } set { SetValue(PopupBaseEdit.PopupContentContainerTemplateProperty, value); } }
        [DXTypedStyleDescription(typeof(PopupBaseEdit), "PopupContentContainerTemplate")]
        [Browsable(false)]
        public MarkupExtension PopupContentContainerTemplate_Source { get { return GetSource_(PopupBaseEdit.PopupContentContainerTemplateProperty); } set { SetSource(PopupBaseEdit.PopupContentContainerTemplateProperty, value); } }
        /// <summary>
        /// PopupContentTemplate carries neither Category nor Browsable. A property grid therefore
        /// shows it, unlike the neighbouring top-area, bottom-area, container and popup templates.
        /// </summary>
        [DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(PopupBaseEdit), "PopupContentTemplate")]
        public ControlTemplate PopupContentTemplate { get { return this.GetValue<ControlTemplate>(PopupBaseEdit.PopupContentTemplateProperty, typeof(PopupBaseEdit)); } set { SetValue(PopupBaseEdit.PopupContentTemplateProperty, value); } }
        [DXTypedStyleDescription(typeof(PopupBaseEdit), "PopupContentTemplate")]
        public MarkupExtension PopupContentTemplate_Source { get { return GetSource_(PopupBaseEdit.PopupContentTemplateProperty); } set { SetSource(PopupBaseEdit.PopupContentTemplateProperty, value); } }
        /// <summary>
        /// The property has the same name as its type, PopupFooterButtons, and C# resolves each use
        /// by context. The type argument Nullable&lt;PopupFooterButtons&gt; in the getter refers to
        /// the type, not to this property.
        /// </summary>
        [DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(PopupBaseEdit), "PopupFooterButtons")]
        [Category("Behavior")]
        public Nullable<PopupFooterButtons> PopupFooterButtons { get { return this.GetValue<Nullable<PopupFooterButtons>>(PopupBaseEdit.PopupFooterButtonsProperty, typeof(PopupBaseEdit)); } set { SetValue(PopupBaseEdit.PopupFooterButtonsProperty, value); } }
        [DXTypedStyleDescription(typeof(PopupBaseEdit), "PopupFooterButtons")]
        [Category("Behavior")]
        public MarkupExtension PopupFooterButtons_Source { get { return GetSource_(PopupBaseEdit.PopupFooterButtonsProperty); } set { SetSource(PopupBaseEdit.PopupFooterButtonsProperty, value); } }
        /// <summary>
        /// The size properties are plain double and go to SetValue with no check in this class. For
        /// example, PopupHeight = 300 calls SetValue(PopupBaseEdit.PopupHeightProperty, 300.0), and
        /// a negative or NaN value is passed on the same way.
        /// </summary>
        [DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(PopupBaseEdit), "PopupHeight")]
        [Category("Appearance")]
        public double PopupHeight { get { return this.GetValue<double>(PopupBaseEdit.PopupHeightProperty, typeof(PopupBaseEdit)); } set { SetValue(PopupBaseEdit.PopupHeightProperty, value); } }
        [DXTypedStyleDescription(typeof(PopupBaseEdit), "PopupHeight")]
        [Category("Appearance")]
        public MarkupExtension PopupHeight_Source { get { return GetSource_(PopupBaseEdit.PopupHeightProperty); } set { SetSource(PopupBaseEdit.PopupHeightProperty, value); } }
        /// <summary>
        /// Maximum and minimum sizes are written as independent keys, so this style does not relate
        /// them. PopupMinHeight = 400 together with PopupMaxHeight = 200 stores both numbers as
        /// given.
        /// </summary>
        [DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(PopupBaseEdit), "PopupMaxHeight")]
        [Category("Appearance")]
        public double PopupMaxHeight { get { return this.GetValue<double>(PopupBaseEdit.PopupMaxHeightProperty, typeof(PopupBaseEdit)); } set { SetValue(PopupBaseEdit.PopupMaxHeightProperty, value); } }
        [DXTypedStyleDescription(typeof(PopupBaseEdit), "PopupMaxHeight")]
        [Category("Appearance")]
        public MarkupExtension PopupMaxHeight_Source { get { return GetSource_(PopupBaseEdit.PopupMaxHeightProperty); } set { SetSource(PopupBaseEdit.PopupMaxHeightProperty, value); } }
        [DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(PopupBaseEdit), "PopupMaxWidth")]
        [Category("Appearance")]
        public double PopupMaxWidth { get { return this.GetValue<double>(PopupBaseEdit.PopupMaxWidthProperty, typeof(PopupBaseEdit)); } set { SetValue(PopupBaseEdit.PopupMaxWidthProperty, value); } }
        [DXTypedStyleDescription(typeof(PopupBaseEdit), "PopupMaxWidth")]
        [Category("Appearance")]
        public MarkupExtension PopupMaxWidth_Source { get { return GetSource_(PopupBaseEdit.PopupMaxWidthProperty); } set { SetSource(PopupBaseEdit.PopupMaxWidthProperty, value); } }
        [DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(PopupBaseEdit), "PopupMinHeight")]
        [Category("Appearance")]
        public double PopupMinHeight { get { return this.GetValue<double>(PopupBaseEdit.PopupMinHeightProperty, typeof(PopupBaseEdit)); } set { SetValue(PopupBaseEdit.PopupMinHeightProperty, value); } }
        [DXTypedStyleDescription(typeof(PopupBaseEdit), "PopupMinHeight")]
        [Category("Appearance")]
        public MarkupExtension PopupMinHeight_Source { get { return GetSource_(PopupBaseEdit.PopupMinHeightProperty); } set { SetSource(PopupBaseEdit.PopupMinHeightProperty, value); } }
        /// <summary>
        /// PopupMinWidth follows the same pattern as the other size properties: Appearance
        /// category, a double written through SetValue, and a MarkupExtension companion.
        /// </summary>
        [DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(PopupBaseEdit), "PopupMinWidth")]
        [Category("Appearance")]
        public double PopupMinWidth { get { return this.GetValue<double>(PopupBaseEdit.PopupMinWidthProperty, typeof(PopupBaseEdit)); } set { SetValue(PopupBaseEdit.PopupMinWidthProperty, value); } }
        [DXTypedStyleDescription(typeof(PopupBaseEdit), "PopupMinWidth")]
        [Category("Appearance")]
        public MarkupExtension PopupMinWidth_Source { get { return GetSource_(PopupBaseEdit.PopupMinWidthProperty); } set { SetSource(PopupBaseEdit.PopupMinWidthProperty, value); } }
        /// <summary>
        /// PopupTemplate is typed as ControlTemplate, so the compiler rejects any other template
        /// type assigned through this property. Like the other container templates, it is hidden
        /// from the property grid.
        /// </summary>
        [DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(PopupBaseEdit), "PopupTemplate")]
        [Browsable(false)]
        public ControlTemplate PopupTemplate { get { return this.GetValue<ControlTemplate>(PopupBaseEdit.PopupTemplateProperty, typeof(PopupBaseEdit)); } set { SetValue(PopupBaseEdit.PopupTemplateProperty, value); } }
        [DXTypedStyleDescription(typeof(PopupBaseEdit), "PopupTemplate")]
        [Browsable(false)]
        public MarkupExtension PopupTemplate_Source { get { return GetSource_(PopupBaseEdit.PopupTemplateProperty); } set { SetSource(PopupBaseEdit.PopupTemplateProperty, value); } }
        [DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(PopupBaseEdit), "PopupTopAreaTemplate")]
        [Browsable(false)]
        public ControlTemplate PopupTopAreaTemplate { get { return this.GetValue<ControlTemplate>(PopupBaseEdit.PopupTopAreaTemplateProperty, typeof(PopupBaseEdit)); } set { SetValue(PopupBaseEdit.PopupTopAreaTemplateProperty, value); } }
        [DXTypedStyleDescription(typeof(PopupBaseEdit), "PopupTopAreaTemplate")]
        [Browsable(false)]
        public MarkupExtension PopupTopAreaTemplate_Source { get { return GetSource_(PopupBaseEdit.PopupTopAreaTemplateProperty); } set { SetSource(PopupBaseEdit.PopupTopAreaTemplateProperty, value); } }
        /// <summary>
        /// PopupWidth mirrors PopupHeight: a double sent straight to SetValue, with a _Source
        /// companion for bindings.
        /// </summary>
        [DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(PopupBaseEdit), "PopupWidth")]
        [Category("Appearance")]
        public double PopupWidth { get { return this.GetValue<double>(PopupBaseEdit.PopupWidthProperty, typeof(PopupBaseEdit)); } set { SetValue(PopupBaseEdit.PopupWidthProperty, value); } }
        [DXTypedStyleDescription(typeof(PopupBaseEdit), "PopupWidth")]
        [Category("Appearance")]
        public MarkupExtension PopupWidth_Source { get { return GetSource_(PopupBaseEdit.PopupWidthProperty); } set { SetSource(PopupBaseEdit.PopupWidthProperty, value); } }
        /// <summary>
        /// ShowSizeGrip shares the Behavior category with PopupFooterButtons. Because the type is
        /// Nullable&lt;bool&gt;, null is an accepted assignment.
        /// </summary>
        [DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(PopupBaseEdit), "ShowSizeGrip")]
        [Category("Behavior")]
        public Nullable<bool> ShowSizeGrip { get { return this.GetValue<Nullable<bool>>(PopupBaseEdit.ShowSizeGripProperty, typeof(PopupBaseEdit)); } set { SetValue(PopupBaseEdit.ShowSizeGripProperty, value); } }
        [DXTypedStyleDescription(typeof(PopupBaseEdit), "ShowSizeGrip")]
        [Category("Behavior")]
        public MarkupExtension ShowSizeGrip_Source { get { return GetSource_(PopupBaseEdit.ShowSizeGripProperty); } set { SetSource(PopupBaseEdit.ShowSizeGripProperty, value); } }
        /// <summary>
        /// StaysPopupOpen and its companion carry no Category attribute, so they fall outside the
        /// Behavior grouping used by ShowSizeGrip.
        /// </summary>
        [DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(PopupBaseEdit), "StaysPopupOpen")]
        public Nullable<bool> StaysPopupOpen { get { return this.GetValue<Nullable<bool>>(PopupBaseEdit.StaysPopupOpenProperty, typeof(PopupBaseEdit)); } set { SetValue(PopupBaseEdit.StaysPopupOpenProperty, value); } }
        [DXTypedStyleDescription(typeof(PopupBaseEdit), "StaysPopupOpen")]
        public MarkupExtension StaysPopupOpen_Source { get { return GetSource_(PopupBaseEdit.StaysPopupOpenProperty); } set { SetSource(PopupBaseEdit.StaysPopupOpenProperty, value); } }
        /// <summary>
        /// Subscribing passes the handler to AddHandler with PopupBaseEdit.PopupClosedEvent, and
        /// unsubscribing passes the same delegate to RemoveHandler. PopupClosed and PopupClosing
        /// share the ClosePopupEventHandler delegate type, so one handler method can serve both.
        /// </summary>
        [DXTypedStyleDescription(typeof(PopupBaseEdit), "PopupClosed")]
        public event ClosePopupEventHandler PopupClosed { add { AddHandler(PopupBaseEdit.PopupClosedEvent, value); } remove { RemoveHandler(PopupBaseEdit.PopupClosedEvent, value); } }
        [DXTypedStyleDescription(typeof(PopupBaseEdit), "PopupClosing")]
        public event ClosePopupEventHandler PopupClosing { add { AddHandler(PopupBaseEdit.PopupClosingEvent, value); } remove { RemoveHandler(PopupBaseEdit.PopupClosingEvent, value); } }
        /// <summary>
        /// PopupOpened uses the plain RoutedEventHandler, while PopupOpening uses
        /// OpenPopupEventHandler. A handler written for one of these two cannot be attached to the
        /// other without changing its signature.
        /// </summary>
        [DXTypedStyleDescription(typeof(PopupBaseEdit), "PopupOpened")]
        public event RoutedEventHandler PopupOpened { add { AddHandler(PopupBaseEdit.PopupOpenedEvent, value); } remove { RemoveHandler(PopupBaseEdit.PopupOpenedEvent, value); } }
        [DXTypedStyleDescription(typeof(PopupBaseEdit), "PopupOpening")]
        public event OpenPopupEventHandler PopupOpening { add { AddHandler(PopupBaseEdit.PopupOpeningEvent, value); } remove { RemoveHandler(PopupBaseEdit.PopupOpeningEvent, value); } }
    }
}
