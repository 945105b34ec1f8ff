/*
 * Wraps the property identifiers that BaseLayoutItem exposes (AllowActivateProperty,
 * CaptionProperty and the rest) in typed CLR properties on a subclass of psvFrameworkElementStyle,
 * with GetTargetType naming BaseLayoutItem as the element type. Each entry comes as a pair. The
 * plain property passes a value of its own type to the inherited SetValue and reads it back
 * through GetValue<T>. Its _Source twin passes a MarkupExtension to SetSource and reads through
 * GetSource_, keyed on the same identifier. The class keeps no fields of its own. The attributes
 * add only designer metadata: a Category group and a DXTypedStyleDescription naming BaseLayoutItem
 * and the property.
 */
namespace DevExpress.Xpf.Docking.TypedStyles {
    using DevExpress.Xpf.TypedStyles;
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;
    using System.Windows.Markup;
    using System.Windows.Media;
    using System.ComponentModel;
    using DevExpress.Xpf.Docking;
    using DevExpress.Xpf.Docking.Base;
    /// <summary>
    /// All reads and writes below go through the inherited GetValue&lt;T&gt;, SetValue, GetSource_
    /// and SetSource. Because no field is declared here, adding an entry means adding one value
    /// property and one _Source property keyed on a BaseLayoutItem identifier. It also means giving
    /// both halves the same attribute set.
    /// </summary>
    public class BaseLayoutItemStyle : psvFrameworkElementStyle {
        /// <summary>
        /// Reports BaseLayoutItem as the target. The same type is also passed as the second
        /// argument of every plain-property getter in this class, so copying the pattern for
        /// another element type means changing both places together.
        /// </summary>
        protected override Type GetTargetType() {
            return typeof(BaseLayoutItem);
        }
        #region Properties
        /// <summary>
        /// First of the value/source pairs. Assigning AllowActivate = false passes false to
        /// SetValue under BaseLayoutItem.AllowActivateProperty. Reading it calls
        /// GetValue&lt;Boolean&gt; with that identifier and BaseLayoutItem as the owner type, so
        /// the type argument must match the declared property type.
        /// </summary>
        [Category("Behavior"), DXTypedStyleDescription(typeof(BaseLayoutItem), "AllowActivate")]
        public Boolean AllowActivate {
            // The type argument fixes the return type. GetValue<Boolean> yields a non-nullable
            // bool, so a mismatch between T and the identifier's value type would only surface
            // inside the inherited method, not at compile time here.
            get { return GetValue<Boolean>(BaseLayoutItem.AllowActivateProperty, typeof(BaseLayoutItem)); }
            set { SetValue(BaseLayoutItem.AllowActivateProperty, value); }
        }
        /// <summary>
        /// Twin of AllowActivate for a MarkupExtension such as a Binding or a StaticResource
        /// reference, rather than a literal bool. It uses the same identifier, and its
        /// DXTypedStyleDescription carries the same name string as the plain property, so renaming
        /// one half means renaming both.
        /// </summary>
        [Category("Behavior"), DXTypedStyleDescription(typeof(BaseLayoutItem), "AllowActivate")]
        public MarkupExtension AllowActivate_Source {
            // The getter calls GetSource_, with a trailing underscore, while the setter calls
            // SetSource. Both names are inherited and used as they stand in every _Source pair of
            // this class.
            get { return GetSource_(BaseLayoutItem.AllowActivateProperty); }
            set { SetSource(BaseLayoutItem.AllowActivateProperty, value); }
        }
        /// <summary>
        /// AllowClose, ShowCloseButton, ClosingBehavior, Closed, CloseCommand and
        /// CloseCommandParameter each map to their own identifier. Setting one of them here writes
        /// only that identifier and leaves the others as they are.
        /// </summary>
        [Category("Behavior"), DXTypedStyleDescription(typeof(BaseLayoutItem), "AllowClose")]
        public Boolean AllowClose {
            get { return GetValue<Boolean>(BaseLayoutItem.AllowCloseProperty, typeof(BaseLayoutItem)); }
            set { SetValue(BaseLayoutItem.AllowCloseProperty, value); }
        }
        [Category("Behavior"), DXTypedStyleDescription(typeof(BaseLayoutItem), "AllowClose")]
        public MarkupExtension AllowClose_Source {
            get { return GetSource_(BaseLayoutItem.AllowCloseProperty); }
            set { SetSource(BaseLayoutItem.AllowCloseProperty, value); }
        }
        /// <summary>
        /// Same value/source shape as AllowActivate, keyed on AllowContextMenuProperty and grouped
        /// under Behavior.
        /// </summary>
        [Category("Behavior"), DXTypedStyleDescription(typeof(BaseLayoutItem), "AllowContextMenu")]
        public Boolean AllowContextMenu {
            get { return GetValue<Boolean>(BaseLayoutItem.AllowContextMenuProperty, typeof(BaseLayoutItem)); }
            set { SetValue(BaseLayoutItem.AllowContextMenuProperty, value); }
        }
        [Category("Behavior"), DXTypedStyleDescription(typeof(BaseLayoutItem), "AllowContextMenu")]
        public MarkupExtension AllowContextMenu_Source {
            get { return GetSource_(BaseLayoutItem.AllowContextMenuProperty); }
            set { SetSource(BaseLayoutItem.AllowContextMenuProperty, value); }
        }
        /// <summary>
        /// AllowDock and the AllowDockToCurrentItem pair below use separate identifiers, so setting
        /// AllowDock in a style does not write AllowDockToCurrentItem.
        /// </summary>
        [Category("Behavior"), DXTypedStyleDescription(typeof(BaseLayoutItem), "AllowDock")]
        public Boolean AllowDock {
            get { return GetValue<Boolean>(BaseLayoutItem.AllowDockProperty, typeof(BaseLayoutItem)); }
            set { SetValue(BaseLayoutItem.AllowDockProperty, value); }
        }
        [Category("Behavior"), DXTypedStyleDescription(typeof(BaseLayoutItem), "AllowDock")]
        public MarkupExtension AllowDock_Source {
            get { return GetSource_(BaseLayoutItem.AllowDockProperty); }
            set { SetSource(BaseLayoutItem.AllowDockProperty, value); }
        }
        /// <summary>
        /// Carries only DXTypedStyleDescription and no Category attribute, unlike the Behavior
        /// entries around it. A property browser that groups by CategoryAttribute therefore leaves
        /// it outside the Behavior group, and the same holds for its _Source twin.
        /// </summary>
        [DXTypedStyleDescription(typeof(BaseLayoutItem), "AllowDockToCurrentItem")]
        public Boolean AllowDockToCurrentItem {
            get { return GetValue<Boolean>(BaseLayoutItem.AllowDockToCurrentItemProperty, typeof(BaseLayoutItem)); }
            set { SetValue(BaseLayoutItem.AllowDockToCurrentItemProperty, value); }
        }
        [DXTypedStyleDescription(typeof(BaseLayoutItem), "AllowDockToCurrentItem")]
        public MarkupExtension AllowDockToCurrentItem_Source {
            get { return GetSource_(BaseLayoutItem.AllowDockToCurrentItemProperty); }
            set { SetSource(BaseLayoutItem.AllowDockToCurrentItemProperty, value); }
        }
        /// <summary>
        /// AllowDrag, AllowMove and AllowFloat are three independent Boolean entries. The class
        /// sets no relation between them, and each accessor touches only its own identifier.
        /// </summary>
        [Category("Behavior"), DXTypedStyleDescription(typeof(BaseLayoutItem), "AllowDrag")]
        public Boolean AllowDrag {
            get { return GetValue<Boolean>(BaseLayoutItem.AllowDragProperty, typeof(BaseLayoutItem)); }
            set { SetValue(BaseLayoutItem.AllowDragProperty, value); }
        }
        [Category("Behavior"), DXTypedStyleDescription(typeof(BaseLayoutItem), "AllowDrag")]
        public MarkupExtension AllowDrag_Source {
            get { return GetSource_(BaseLayoutItem.AllowDragProperty); }
            set { SetSource(BaseLayoutItem.AllowDragProperty, value); }
        }
        /// <summary>
        /// AllowFloat, FloatOnDoubleClick and FloatSize are separate entries, so a style can set
        /// the float size without touching whether floating is allowed.
        /// </summary>
        [Category("Behavior"), DXTypedStyleDescription(typeof(BaseLayoutItem), "AllowFloat")]
        public Boolean AllowFloat {
            get { return GetValue<Boolean>(BaseLayoutItem.AllowFloatProperty, typeof(BaseLayoutItem)); }
            set { SetValue(BaseLayoutItem.AllowFloatProperty, value); }
        }
        [Category("Behavior"), DXTypedStyleDescription(typeof(BaseLayoutItem), "AllowFloat")]
        public MarkupExtension AllowFloat_Source {
            get { return GetSource_(BaseLayoutItem.AllowFloatProperty); }
            set { SetSource(BaseLayoutItem.AllowFloatProperty, value); }
        }
        /// <summary>
        /// Same Boolean value/source shape, keyed on AllowHideProperty.
        /// </summary>
        [Category("Behavior"), DXTypedStyleDescription(typeof(BaseLayoutItem), "AllowHide")]
        public Boolean AllowHide {
            get { return GetValue<Boolean>(BaseLayoutItem.AllowHideProperty, typeof(BaseLayoutItem)); }
            set { SetValue(BaseLayoutItem.AllowHideProperty, value); }
        }
        [Category("Behavior"), DXTypedStyleDescription(typeof(BaseLayoutItem), "AllowHide")]
        public MarkupExtension AllowHide_Source {
            get { return GetSource_(BaseLayoutItem.AllowHideProperty); }
            set { SetSource(BaseLayoutItem.AllowHideProperty, value); }
        }
        /// <summary>
        /// AllowMaximize, AllowMinimize and AllowRestore follow one after another, each with its
        /// own identifier and its own _Source twin.
        /// </summary>
        [Category("Behavior"), DXTypedStyleDescription(typeof(BaseLayoutItem), "AllowMaximize")]
        public Boolean AllowMaximize {
            get { return GetValue<Boolean>(BaseLayoutItem.AllowMaximizeProperty, typeof(BaseLayoutItem)); }
            set { SetValue(BaseLayoutItem.AllowMaximizeProperty, value); }
        }
        [Category("Behavior"), DXTypedStyleDescription(typeof(BaseLayoutItem), "AllowMaximize")]
        public MarkupExtension AllowMaximize_Source {
            get { return GetSource_(BaseLayoutItem.AllowMaximizeProperty); }
            set { SetSource(BaseLayoutItem.AllowMaximizeProperty, value); }
        }
        [Category("Behavior"), DXTypedStyleDescription(typeof(BaseLayoutItem), "AllowMinimize")]
        public Boolean AllowMinimize {
            get { return GetValue<Boolean>(BaseLayoutItem.AllowMinimizeProperty, typeof(BaseLayoutItem)); }
            set { SetValue(BaseLayoutItem.AllowMinimizeProperty, value); }
        }
        [Category("Behavior"), DXTypedStyleDescription(typeof(BaseLayoutItem), "AllowMinimize")]
        public MarkupExtension AllowMinimize_Source {
            get { return GetSource_(BaseLayoutItem.AllowMinimizeProperty); }
            set { SetSource(BaseLayoutItem.AllowMinimizeProperty, value); }
        }
        [Category("Behavior"), DXTypedStyleDescription(typeof(BaseLayoutItem), "AllowMove")]
        public Boolean AllowMove {
            get { return GetValue<Boolean>(BaseLayoutItem.AllowMoveProperty, typeof(BaseLayoutItem)); }
            set { SetValue(BaseLayoutItem.AllowMoveProperty, value); }
        }
        [Category("Behavior"), DXTypedStyleDescription(typeof(BaseLayoutItem), "AllowMove")]
        public MarkupExtension AllowMove_Source {
            get { return GetSource_(BaseLayoutItem.AllowMoveProperty); }
            set { SetSource(BaseLayoutItem.AllowMoveProperty, value); }
        }
        /// <summary>
        /// AllowRename is a Boolean entry distinct from the String-typed BindableName,
        /// Caption-related and Description entries further down.
        /// </summary>
        [Category("Behavior"), DXTypedStyleDescription(typeof(BaseLayoutItem), "AllowRename")]
        public Boolean AllowRename {
            get { return GetValue<Boolean>(BaseLayoutItem.AllowRenameProperty, typeof(BaseLayoutItem)); }
            set { SetValue(BaseLayoutItem.AllowRenameProperty, value); }
        }
        [Category("Behavior"), DXTypedStyleDescription(typeof(BaseLayoutItem), "AllowRename")]
        public MarkupExtension AllowRename_Source {
            get { return GetSource_(BaseLayoutItem.AllowRenameProperty); }
            set { SetSource(BaseLayoutItem.AllowRenameProperty, value); }
        }
        [Category("Behavior"), DXTypedStyleDescription(typeof(BaseLayoutItem), "AllowRestore")]
        public Boolean AllowRestore {
            get { return GetValue<Boolean>(BaseLayoutItem.AllowRestoreProperty, typeof(BaseLayoutItem)); }
            set { SetValue(BaseLayoutItem.AllowRestoreProperty, value); }
        }
        [Category("Behavior"), DXTypedStyleDescription(typeof(BaseLayoutItem), "AllowRestore")]
        public MarkupExtension AllowRestore_Source {
            get { return GetSource_(BaseLayoutItem.AllowRestoreProperty); }
            set { SetSource(BaseLayoutItem.AllowRestoreProperty, value); }
        }
        /// <summary>
        /// AllowSelection and AllowSizing close the run of Boolean Behavior entries that started
        /// with AllowActivate.
        /// </summary>
        [Category("Behavior"), DXTypedStyleDescription(typeof(BaseLayoutItem), "AllowSelection")]
        public Boolean AllowSelection {
            get { return GetValue<Boolean>(BaseLayoutItem.AllowSelectionProperty, typeof(BaseLayoutItem)); }
            set { SetValue(BaseLayoutItem.AllowSelectionProperty, value); }
        }
        [Category("Behavior"), DXTypedStyleDescription(typeof(BaseLayoutItem), "AllowSelection")]
        public MarkupExtension AllowSelection_Source {
            get { return GetSource_(BaseLayoutItem.AllowSelectionProperty); }
            set { SetSource(BaseLayoutItem.AllowSelectionProperty, value); }
        }
        [Category("Behavior"), DXTypedStyleDescription(typeof(BaseLayoutItem), "AllowSizing")]
        public Boolean AllowSizing {
            get { return GetValue<Boolean>(BaseLayoutItem.AllowSizingProperty, typeof(BaseLayoutItem)); }
            set { SetValue(BaseLayoutItem.AllowSizingProperty, value); }
        }
        [Category("Behavior"), DXTypedStyleDescription(typeof(BaseLayoutItem), "AllowSizing")]
        public MarkupExtension AllowSizing_Source {
            get { return GetSource_(BaseLayoutItem.AllowSizingProperty); }
            set { SetSource(BaseLayoutItem.AllowSizingProperty, value); }
        }
        /// <summary>
        /// Filed under the Caption category, not Appearance. Within the class the name Appearance
        /// denotes both this property and its type. In the type-argument position only types are
        /// looked up, so GetValue&lt;Appearance&gt; refers to the type.
        /// </summary>
        [Category("Caption"), DXTypedStyleDescription(typeof(BaseLayoutItem), "Appearance")]
        public Appearance Appearance {
            get { return GetValue<Appearance>(BaseLayoutItem.AppearanceProperty, typeof(BaseLayoutItem)); }
            set { SetValue(BaseLayoutItem.AppearanceProperty, value); }
        }
        [Category("Caption"), DXTypedStyleDescription(typeof(BaseLayoutItem), "Appearance")]
        public MarkupExtension Appearance_Source {
            get { return GetSource_(BaseLayoutItem.AppearanceProperty); }
            set { SetSource(BaseLayoutItem.AppearanceProperty, value); }
        }
        /// <summary>
        /// No Category attribute, so it sits outside the named groups in a category-grouped
        /// browser. A String entry like CustomizationCaption, Description and FooterDescription.
        /// </summary>
        [DXTypedStyleDescription(typeof(BaseLayoutItem), "BindableName")]
        public String BindableName {
            get { return GetValue<String>(BaseLayoutItem.BindableNameProperty, typeof(BaseLayoutItem)); }
            set { SetValue(BaseLayoutItem.BindableNameProperty, value); }
        }
        [DXTypedStyleDescription(typeof(BaseLayoutItem), "BindableName")]
        public MarkupExtension BindableName_Source {
            get { return GetSource_(BaseLayoutItem.BindableNameProperty); }
            set { SetSource(BaseLayoutItem.BindableNameProperty, value); }
        }
        /// <summary>
        /// Typed Object, so any value compiles here, from a plain string to a UI element. The same
        /// is true of TabCaption, ControlBoxContent, ToolTip and CloseCommandParameter below.
        /// </summary>
        [Category("Caption"), DXTypedStyleDescription(typeof(BaseLayoutItem), "Caption")]
        public Object Caption {
            get { return GetValue<Object>(BaseLayoutItem.CaptionProperty, typeof(BaseLayoutItem)); }
            set { SetValue(BaseLayoutItem.CaptionProperty, value); }
        }
        [Category("Caption"), DXTypedStyleDescription(typeof(BaseLayoutItem), "Caption")]
        public MarkupExtension Caption_Source {
            get { return GetSource_(BaseLayoutItem.CaptionProperty); }
            set { SetSource(BaseLayoutItem.CaptionProperty, value); }
        }
        /// <summary>
        /// CaptionAlignMode is an enum or type from the imported docking namespaces. The property
        /// and its type share a name, which resolves the same way as Appearance above.
        /// </summary>
        [Category("Caption"), DXTypedStyleDescription(typeof(BaseLayoutItem), "CaptionAlignMode")]
        public CaptionAlignMode CaptionAlignMode {
            get { return GetValue<CaptionAlignMode>(BaseLayoutItem.CaptionAlignModeProperty, typeof(BaseLayoutItem)); }
            set { SetValue(BaseLayoutItem.CaptionAlignModeProperty, value); }
        }
        [Category("Caption"), DXTypedStyleDescription(typeof(BaseLayoutItem), "CaptionAlignMode")]
        public MarkupExtension CaptionAlignMode_Source {
            get { return GetSource_(BaseLayoutItem.CaptionAlignModeProperty); }
            set { SetSource(BaseLayoutItem.CaptionAlignModeProperty, value); }
        }
        [Category("Caption"), DXTypedStyleDescription(typeof(BaseLayoutItem), "CaptionFormat")]
        public String CaptionFormat {
            get { return GetValue<String>(BaseLayoutItem.CaptionFormatProperty, typeof(BaseLayoutItem)); }
            set { SetValue(BaseLayoutItem.CaptionFormatProperty, value); }
        }
        [Category("Caption"), DXTypedStyleDescription(typeof(BaseLayoutItem), "CaptionFormat")]
        public MarkupExtension CaptionFormat_Source {
            get { return GetSource_(BaseLayoutItem.CaptionFormatProperty); }
            set { SetSource(BaseLayoutItem.CaptionFormatProperty, value); }
        }
        /// <summary>
        /// Uses System.Windows.HorizontalAlignment, whose members are Left, Center, Right and
        /// Stretch. CaptionVerticalAlignment further down is its vertical counterpart and is stored
        /// separately.
        /// </summary>
        [Category("Caption"), DXTypedStyleDescription(typeof(BaseLayoutItem), "CaptionHorizontalAlignment")]
        public HorizontalAlignment CaptionHorizontalAlignment {
            get { return GetValue<HorizontalAlignment>(BaseLayoutItem.CaptionHorizontalAlignmentProperty, typeof(BaseLayoutItem)); }
            set { SetValue(BaseLayoutItem.CaptionHorizontalAlignmentProperty, value); }
        }
        [Category("Caption"), DXTypedStyleDescription(typeof(BaseLayoutItem), "CaptionHorizontalAlignment")]
        public MarkupExtension CaptionHorizontalAlignment_Source {
            get { return GetSource_(BaseLayoutItem.CaptionHorizontalAlignmentProperty); }
            set { SetSource(BaseLayoutItem.CaptionHorizontalAlignmentProperty, value); }
        }
        /// <summary>
        /// Takes any ImageSource. Whether it is shown is a separate Boolean entry,
        /// ShowCaptionImage, and its placement is another, CaptionImageLocation.
        /// </summary>
        [Category("Caption"), DXTypedStyleDescription(typeof(BaseLayoutItem), "CaptionImage")]
        public ImageSource CaptionImage {
            get { return GetValue<ImageSource>(BaseLayoutItem.CaptionImageProperty, typeof(BaseLayoutItem)); }
            set { SetValue(BaseLayoutItem.CaptionImageProperty, value); }
        }
        [Category("Caption"), DXTypedStyleDescription(typeof(BaseLayoutItem), "CaptionImage")]
        public MarkupExtension CaptionImage_Source {
            get { return GetSource_(BaseLayoutItem.CaptionImageProperty); }
            set { SetSource(BaseLayoutItem.CaptionImageProperty, value); }
        }
        /// <summary>
        /// Caption image placement and caption placement (CaptionLocation, next) are separate
        /// identifiers, so setting one does not move the other.
        /// </summary>
        [Category("Caption"), DXTypedStyleDescription(typeof(BaseLayoutItem), "CaptionImageLocation")]
        public ImageLocation CaptionImageLocation {
            get { return GetValue<ImageLocation>(BaseLayoutItem.CaptionImageLocationProperty, typeof(BaseLayoutItem)); }
            set { SetValue(BaseLayoutItem.CaptionImageLocationProperty, value); }
        }
        [Category("Caption"), DXTypedStyleDescription(typeof(BaseLayoutItem), "CaptionImageLocation")]
        public MarkupExtension CaptionImageLocation_Source {
            get { return GetSource_(BaseLayoutItem.CaptionImageLocationProperty); }
            set { SetSource(BaseLayoutItem.CaptionImageLocationProperty, value); }
        }
        [Category("Caption"), DXTypedStyleDescription(typeof(BaseLayoutItem), "CaptionLocation")]
        public CaptionLocation CaptionLocation {
            get { return GetValue<CaptionLocation>(BaseLayoutItem.CaptionLocationProperty, typeof(BaseLayoutItem)); }
            set { SetValue(BaseLayoutItem.CaptionLocationProperty, value); }
        }
        [Category("Caption"), DXTypedStyleDescription(typeof(BaseLayoutItem), "CaptionLocation")]
        public MarkupExtension CaptionLocation_Source {
            get { return GetSource_(BaseLayoutItem.CaptionLocationProperty); }
            set { SetSource(BaseLayoutItem.CaptionLocationProperty, value); }
        }
        /// <summary>
        /// CaptionTemplate and CaptionTemplateSelector use different identifiers. Setting one in a
        /// style leaves the other unset by this class. Neither pair has a Category attribute.
        /// </summary>
        [DXTypedStyleDescription(typeof(BaseLayoutItem), "CaptionTemplate")]
        public DataTemplate CaptionTemplate {
            get { return GetValue<DataTemplate>(BaseLayoutItem.CaptionTemplateProperty, typeof(BaseLayoutItem)); }
            set { SetValue(BaseLayoutItem.CaptionTemplateProperty, value); }
        }
        [DXTypedStyleDescription(typeof(BaseLayoutItem), "CaptionTemplate")]
        public MarkupExtension CaptionTemplate_Source {
            get { return GetSource_(BaseLayoutItem.CaptionTemplateProperty); }
            set { SetSource(BaseLayoutItem.CaptionTemplateProperty, value); }
        }
        [DXTypedStyleDescription(typeof(BaseLayoutItem), "CaptionTemplateSelector")]
        public DataTemplateSelector CaptionTemplateSelector {
            get { return GetValue<DataTemplateSelector>(BaseLayoutItem.CaptionTemplateSelectorProperty, typeof(BaseLayoutItem)); }
            set { SetValue(BaseLayoutItem.CaptionTemplateSelectorProperty, value); }
        }
        [DXTypedStyleDescription(typeof(BaseLayoutItem), "CaptionTemplateSelector")]
        public MarkupExtension CaptionTemplateSelector_Source {
            get { return GetSource_(BaseLayoutItem.CaptionTemplateSelectorProperty); }
            set { SetSource(BaseLayoutItem.CaptionTemplateSelectorProperty, value); }
        }
        /// <summary>
        /// Vertical counterpart of CaptionHorizontalAlignment, using
        /// System.Windows.VerticalAlignment with Top, Center, Bottom and Stretch.
        /// </summary>
        [Category("Caption"), DXTypedStyleDescription(typeof(BaseLayoutItem), "CaptionVerticalAlignment")]
        public VerticalAlignment CaptionVerticalAlignment {
            get { return GetValue<VerticalAlignment>(BaseLayoutItem.CaptionVerticalAlignmentProperty, typeof(BaseLayoutItem)); }
            set { SetValue(BaseLayoutItem.CaptionVerticalAlignmentProperty, value); }
        }
        [Category("Caption"), DXTypedStyleDescription(typeof(BaseLayoutItem), "CaptionVerticalAlignment")]
        public MarkupExtension CaptionVerticalAlignment_Source {
            get { return GetSource_(BaseLayoutItem.CaptionVerticalAlignmentProperty); }
            set { SetSource(BaseLayoutItem.CaptionVerticalAlignmentProperty, value); }
        }
        /// <summary>
        /// A Double. In XAML, attribute text such as "120" is converted to 120.0 before the setter
        /// receives it; from code, a non-numeric value fails at compile time.
        /// </summary>
        [Category("Caption"), DXTypedStyleDescription(typeof(BaseLayoutItem), "CaptionWidth")]
        public Double CaptionWidth {
            get { return GetValue<Double>(BaseLayoutItem.CaptionWidthProperty, typeof(BaseLayoutItem)); }
            set { SetValue(BaseLayoutItem.CaptionWidthProperty, value); }
        }
        [Category("Caption"), DXTypedStyleDescription(typeof(BaseLayoutItem), "CaptionWidth")]
        public MarkupExtension CaptionWidth_Source {
            get { return GetSource_(BaseLayoutItem.CaptionWidthProperty); }
            set { SetSource(BaseLayoutItem.CaptionWidthProperty, value); }
        }
        /// <summary>
        /// Holds any ICommand. The parameter is a separate Object entry, so a style that sets only
        /// CloseCommand writes only that identifier.
        /// </summary>
        [Category("Behavior"), DXTypedStyleDescription(typeof(BaseLayoutItem), "CloseCommand")]
        public ICommand CloseCommand {
            get { return GetValue<ICommand>(BaseLayoutItem.CloseCommandProperty, typeof(BaseLayoutItem)); }
            set { SetValue(BaseLayoutItem.CloseCommandProperty, value); }
        }
        [Category("Behavior"), DXTypedStyleDescription(typeof(BaseLayoutItem), "CloseCommand")]
        public MarkupExtension CloseCommand_Source {
            get { return GetSource_(BaseLayoutItem.CloseCommandProperty); }
            set { SetSource(BaseLayoutItem.CloseCommandProperty, value); }
        }
        [Category("Behavior"), DXTypedStyleDescription(typeof(BaseLayoutItem), "CloseCommandParameter")]
        public Object CloseCommandParameter {
            get { return GetValue<Object>(BaseLayoutItem.CloseCommandParameterProperty, typeof(BaseLayoutItem)); }
            set { SetValue(BaseLayoutItem.CloseCommandParameterProperty, value); }
        }
        [Category("Behavior"), DXTypedStyleDescription(typeof(BaseLayoutItem), "CloseCommandParameter")]
        public MarkupExtension CloseCommandParameter_Source {
            get { return GetSource_(BaseLayoutItem.CloseCommandParameterProperty); }
            set { SetSource(BaseLayoutItem.CloseCommandParameterProperty, value); }
        }
        /// <summary>
        /// No Category attribute. A Boolean entry whose name reads as state rather than permission,
        /// alongside IsActive further down.
        /// </summary>
        [DXTypedStyleDescription(typeof(BaseLayoutItem), "Closed")]
        public Boolean Closed {
            get { return GetValue<Boolean>(BaseLayoutItem.ClosedProperty, typeof(BaseLayoutItem)); }
            set { SetValue(BaseLayoutItem.ClosedProperty, value); }
        }
        [DXTypedStyleDescription(typeof(BaseLayoutItem), "Closed")]
        public MarkupExtension Closed_Source {
            get { return GetSource_(BaseLayoutItem.ClosedProperty); }
            set { SetSource(BaseLayoutItem.ClosedProperty, value); }
        }
        /// <summary>
        /// ClosingBehavior is a type from the imported docking namespaces. The property and type
        /// share a name, as with Appearance.
        /// </summary>
        [Category("Behavior"), DXTypedStyleDescription(typeof(BaseLayoutItem), "ClosingBehavior")]
        public ClosingBehavior ClosingBehavior {
            get { return GetValue<ClosingBehavior>(BaseLayoutItem.ClosingBehaviorProperty, typeof(BaseLayoutItem)); }
            set { SetValue(BaseLayoutItem.ClosingBehaviorProperty, value); }
        }
        [Category("Behavior"), DXTypedStyleDescription(typeof(BaseLayoutItem), "ClosingBehavior")]
        public MarkupExtension ClosingBehavior_Source {
            get { return GetSource_(BaseLayoutItem.ClosingBehaviorProperty); }
            set { SetSource(BaseLayoutItem.ClosingBehaviorProperty, value); }
        }
        /// <summary>
        /// Object-typed content with a matching DataTemplate entry next. Both are grouped under
        /// Content and set independently. ShowControlBox further down is yet another identifier.
        /// </summary>
        [Category("Content"), DXTypedStyleDescription(typeof(BaseLayoutItem), "ControlBoxContent")]
        public Object ControlBoxContent {
            get { return GetValue<Object>(BaseLayoutItem.ControlBoxContentProperty, typeof(BaseLayoutItem)); }
            set { SetValue(BaseLayoutItem.ControlBoxContentProperty, value); }
        }
        [Category("Content"), DXTypedStyleDescription(typeof(BaseLayoutItem), "ControlBoxContent")]
        public MarkupExtension ControlBoxContent_Source {
            get { return GetSource_(BaseLayoutItem.ControlBoxContentProperty); }
            set { SetSource(BaseLayoutItem.ControlBoxContentProperty, value); }
        }
        [Category("Content"), DXTypedStyleDescription(typeof(BaseLayoutItem), "ControlBoxContentTemplate")]
        public DataTemplate ControlBoxContentTemplate {
            get { return GetValue<DataTemplate>(BaseLayoutItem.ControlBoxContentTemplateProperty, typeof(BaseLayoutItem)); }
            set { SetValue(BaseLayoutItem.ControlBoxContentTemplateProperty, value); }
        }
        [Category("Content"), DXTypedStyleDescription(typeof(BaseLayoutItem), "ControlBoxContentTemplate")]
        public MarkupExtension ControlBoxContentTemplate_Source {
            get { return GetSource_(BaseLayoutItem.ControlBoxContentTemplateProperty); }
            set { SetSource(BaseLayoutItem.ControlBoxContentTemplateProperty, value); }
        }
        /// <summary>
        /// A String under Caption, distinct from the Object-typed Caption itself. Assigning one
        /// does not change the other.
        /// </summary>
        [Category("Caption"), DXTypedStyleDescription(typeof(BaseLayoutItem), "CustomizationCaption")]
        public String CustomizationCaption {
            get { return GetValue<String>(BaseLayoutItem.CustomizationCaptionProperty, typeof(BaseLayoutItem)); }
            set { SetValue(BaseLayoutItem.CustomizationCaptionProperty, value); }
        }
        [Category("Caption"), DXTypedStyleDescription(typeof(BaseLayoutItem), "CustomizationCaption")]
        public MarkupExtension CustomizationCaption_Source {
            get { return GetSource_(BaseLayoutItem.CustomizationCaptionProperty); }
            set { SetSource(BaseLayoutItem.CustomizationCaptionProperty, value); }
        }
        /// <summary>
        /// Description and FooterDescription are plain String entries without a Category attribute.
        /// </summary>
        [DXTypedStyleDescription(typeof(BaseLayoutItem), "Description")]
        public String Description {
            get { return GetValue<String>(BaseLayoutItem.DescriptionProperty, typeof(BaseLayoutItem)); }
            set { SetValue(BaseLayoutItem.DescriptionProperty, value); }
        }
        [DXTypedStyleDescription(typeof(BaseLayoutItem), "Description")]
        public MarkupExtension Description_Source {
            get { return GetSource_(BaseLayoutItem.DescriptionProperty); }
            set { SetSource(BaseLayoutItem.DescriptionProperty, value); }
        }
        /// <summary>
        /// Boolean under Behavior. It is independent of AllowFloat; this class enforces no link
        /// between the two.
        /// </summary>
        [Category("Behavior"), DXTypedStyleDescription(typeof(BaseLayoutItem), "FloatOnDoubleClick")]
        public Boolean FloatOnDoubleClick {
            get { return GetValue<Boolean>(BaseLayoutItem.FloatOnDoubleClickProperty, typeof(BaseLayoutItem)); }
            set { SetValue(BaseLayoutItem.FloatOnDoubleClickProperty, value); }
        }
        [Category("Behavior"), DXTypedStyleDescription(typeof(BaseLayoutItem), "FloatOnDoubleClick")]
        public MarkupExtension FloatOnDoubleClick_Source {
            get { return GetSource_(BaseLayoutItem.FloatOnDoubleClickProperty); }
            set { SetSource(BaseLayoutItem.FloatOnDoubleClickProperty, value); }
        }
        /// <summary>
        /// System.Windows.Size rejects negative dimensions. new Size(300, 200) reaches SetValue,
        /// but new Size(-1, 200) throws ArgumentException in the Size constructor before this
        /// setter runs. Size.Empty, whose width and height are negative infinity, is a separate
        /// legal value.
        /// </summary>
        [Category("Layout"), DXTypedStyleDescription(typeof(BaseLayoutItem), "FloatSize")]
        public Size FloatSize {
            get { return GetValue<Size>(BaseLayoutItem.FloatSizeProperty, typeof(BaseLayoutItem)); }
            set { SetValue(BaseLayoutItem.FloatSizeProperty, value); }
        }
        [Category("Layout"), DXTypedStyleDescription(typeof(BaseLayoutItem), "FloatSize")]
        public MarkupExtension FloatSize_Source {
            get { return GetSource_(BaseLayoutItem.FloatSizeProperty); }
            set { SetSource(BaseLayoutItem.FloatSizeProperty, value); }
        }
        [DXTypedStyleDescription(typeof(BaseLayoutItem), "FooterDescription")]
        public String FooterDescription {
            get { return GetValue<String>(BaseLayoutItem.FooterDescriptionProperty, typeof(BaseLayoutItem)); }
            set { SetValue(BaseLayoutItem.FooterDescriptionProperty, value); }
        }
        [DXTypedStyleDescription(typeof(BaseLayoutItem), "FooterDescription")]
        public MarkupExtension FooterDescription_Source {
            get { return GetSource_(BaseLayoutItem.FooterDescriptionProperty); }
            set { SetSource(BaseLayoutItem.FooterDescriptionProperty, value); }
        }
        /// <summary>
        /// The only Nullable entry in the class. GetValue&lt;System.Nullable&lt;Boolean&gt;&gt; can
        /// return null as a third state apart from true and false, so a reader must check HasValue
        /// before using Value.
        /// </summary>
        [DXTypedStyleDescription(typeof(BaseLayoutItem), "HeaderBarContainerControlAllowDrop")]
        public System.Nullable<Boolean> HeaderBarContainerControlAllowDrop {
            get { return GetValue<System.Nullable<Boolean>>(BaseLayoutItem.HeaderBarContainerControlAllowDropProperty, typeof(BaseLayoutItem)); }
            set { SetValue(BaseLayoutItem.HeaderBarContainerControlAllowDropProperty, value); }
        }
        [DXTypedStyleDescription(typeof(BaseLayoutItem), "HeaderBarContainerControlAllowDrop")]
        public MarkupExtension HeaderBarContainerControlAllowDrop_Source {
            get { return GetSource_(BaseLayoutItem.HeaderBarContainerControlAllowDropProperty); }
            set { SetSource(BaseLayoutItem.HeaderBarContainerControlAllowDropProperty, value); }
        }
        /// <summary>
        /// A String entry next to the nullable HeaderBarContainerControlAllowDrop, each keyed on
        /// its own identifier and neither carrying a Category.
        /// </summary>
        [DXTypedStyleDescription(typeof(BaseLayoutItem), "HeaderBarContainerControlName")]
        public String HeaderBarContainerControlName {
            get { return GetValue<String>(BaseLayoutItem.HeaderBarContainerControlNameProperty, typeof(BaseLayoutItem)); }
            set { SetValue(BaseLayoutItem.HeaderBarContainerControlNameProperty, value); }
        }
        [DXTypedStyleDescription(typeof(BaseLayoutItem), "HeaderBarContainerControlName")]
        public MarkupExtension HeaderBarContainerControlName_Source {
            get { return GetSource_(BaseLayoutItem.HeaderBarContainerControlNameProperty); }
            set { SetSource(BaseLayoutItem.HeaderBarContainerControlNameProperty, value); }
        }
        /// <summary>
        /// A Double under Caption, set independently of CaptionWidth and TabCaptionWidth.
        /// </summary>
        [Category("Caption"), DXTypedStyleDescription(typeof(BaseLayoutItem), "ImageToTextDistance")]
        public Double ImageToTextDistance {
            get { return GetValue<Double>(BaseLayoutItem.ImageToTextDistanceProperty, typeof(BaseLayoutItem)); }
            set { SetValue(BaseLayoutItem.ImageToTextDistanceProperty, value); }
        }
        [Category("Caption"), DXTypedStyleDescription(typeof(BaseLayoutItem), "ImageToTextDistance")]
        public MarkupExtension ImageToTextDistance_Source {
            get { return GetSource_(BaseLayoutItem.ImageToTextDistanceProperty); }
            set { SetSource(BaseLayoutItem.ImageToTextDistanceProperty, value); }
        }
        /// <summary>
        /// No Category attribute. A Boolean entry like Closed, with the same value/source shape as
        /// the rest.
        /// </summary>
        [DXTypedStyleDescription(typeof(BaseLayoutItem), "IsActive")]
        public Boolean IsActive {
            get { return GetValue<Boolean>(BaseLayoutItem.IsActiveProperty, typeof(BaseLayoutItem)); }
            set { SetValue(BaseLayoutItem.IsActiveProperty, value); }
        }
        [DXTypedStyleDescription(typeof(BaseLayoutItem), "IsActive")]
        public MarkupExtension IsActive_Source {
            get { return GetSource_(BaseLayoutItem.IsActiveProperty); }
            set { SetSource(BaseLayoutItem.IsActiveProperty, value); }
        }
        /// <summary>
        /// GridLength carries a unit with its number. In XAML, "Auto" gives GridUnitType.Auto,
        /// "150" a pixel length of 150, and "2*" a star length with Value 2. Each arrives at
        /// SetValue as one GridLength.
        /// </summary>
        [Category("Layout"), DXTypedStyleDescription(typeof(BaseLayoutItem), "ItemHeight")]
        public GridLength ItemHeight {
            get { return GetValue<GridLength>(BaseLayoutItem.ItemHeightProperty, typeof(BaseLayoutItem)); }
            set { SetValue(BaseLayoutItem.ItemHeightProperty, value); }
        }
        [Category("Layout"), DXTypedStyleDescription(typeof(BaseLayoutItem), "ItemHeight")]
        public MarkupExtension ItemHeight_Source {
            get { return GetSource_(BaseLayoutItem.ItemHeightProperty); }
            set { SetSource(BaseLayoutItem.ItemHeightProperty, value); }
        }
        /// <summary>
        /// Same GridLength handling as ItemHeight, keyed on ItemWidthProperty.
        /// </summary>
        [Category("Layout"), DXTypedStyleDescription(typeof(BaseLayoutItem), "ItemWidth")]
        public GridLength ItemWidth {
            get { return GetValue<GridLength>(BaseLayoutItem.ItemWidthProperty, typeof(BaseLayoutItem)); }
            set { SetValue(BaseLayoutItem.ItemWidthProperty, value); }
        }
        [Category("Layout"), DXTypedStyleDescription(typeof(BaseLayoutItem), "ItemWidth")]
        public MarkupExtension ItemWidth_Source {
            get { return GetSource_(BaseLayoutItem.ItemWidthProperty); }
            set { SetSource(BaseLayoutItem.ItemWidthProperty, value); }
        }
        /// <summary>
        /// Thickness text in XAML converts before reaching the setter. "4" becomes 4 on all sides,
        /// and "4,2" becomes Left 4, Top 2, Right 4, Bottom 2.
        /// </summary>
        [Category("Layout"), DXTypedStyleDescription(typeof(BaseLayoutItem), "Margin")]
        public Thickness Margin {
            get { return GetValue<Thickness>(BaseLayoutItem.MarginProperty, typeof(BaseLayoutItem)); }
            set { SetValue(BaseLayoutItem.MarginProperty, value); }
        }
        [Category("Layout"), DXTypedStyleDescription(typeof(BaseLayoutItem), "Margin")]
        public MarkupExtension Margin_Source {
            get { return GetSource_(BaseLayoutItem.MarginProperty); }
            set { SetSource(BaseLayoutItem.MarginProperty, value); }
        }
        /// <summary>
        /// Same Thickness conversion as Margin, stored under PaddingProperty.
        /// </summary>
        [Category("Layout"), DXTypedStyleDescription(typeof(BaseLayoutItem), "Padding")]
        public Thickness Padding {
            get { return GetValue<Thickness>(BaseLayoutItem.PaddingProperty, typeof(BaseLayoutItem)); }
            set { SetValue(BaseLayoutItem.PaddingProperty, value); }
        }
        [Category("Layout"), DXTypedStyleDescription(typeof(BaseLayoutItem), "Padding")]
        public MarkupExtension Padding_Source {
            get { return GetSource_(BaseLayoutItem.PaddingProperty); }
            set { SetSource(BaseLayoutItem.PaddingProperty, value); }
        }
        /// <summary>
        /// ShowCaption and ShowCaptionImage are separate Boolean entries, so hiding the caption
        /// here does not write ShowCaptionImage.
        /// </summary>
        [Category("Caption"), DXTypedStyleDescription(typeof(BaseLayoutItem), "ShowCaption")]
        public Boolean ShowCaption {
            get { return GetValue<Boolean>(BaseLayoutItem.ShowCaptionProperty, typeof(BaseLayoutItem)); }
            set { SetValue(BaseLayoutItem.ShowCaptionProperty, value); }
        }
        [Category("Caption"), DXTypedStyleDescription(typeof(BaseLayoutItem), "ShowCaption")]
        public MarkupExtension ShowCaption_Source {
            get { return GetSource_(BaseLayoutItem.ShowCaptionProperty); }
            set { SetSource(BaseLayoutItem.ShowCaptionProperty, value); }
        }
        [Category("Caption"), DXTypedStyleDescription(typeof(BaseLayoutItem), "ShowCaptionImage")]
        public Boolean ShowCaptionImage {
            get { return GetValue<Boolean>(BaseLayoutItem.ShowCaptionImageProperty, typeof(BaseLayoutItem)); }
            set { SetValue(BaseLayoutItem.ShowCaptionImageProperty, value); }
        }
        [Category("Caption"), DXTypedStyleDescription(typeof(BaseLayoutItem), "ShowCaptionImage")]
        public MarkupExtension ShowCaptionImage_Source {
            get { return GetSource_(BaseLayoutItem.ShowCaptionImageProperty); }
            set { SetSource(BaseLayoutItem.ShowCaptionImageProperty, value); }
        }
        /// <summary>
        /// Filed under Layout although it is a Boolean show flag like ShowCaption under Caption.
        /// The category string is metadata only and changes nothing at run time.
        /// </summary>
        [Category("Layout"), DXTypedStyleDescription(typeof(BaseLayoutItem), "ShowCloseButton")]
        public Boolean ShowCloseButton {
            get { return GetValue<Boolean>(BaseLayoutItem.ShowCloseButtonProperty, typeof(BaseLayoutItem)); }
            set { SetValue(BaseLayoutItem.ShowCloseButtonProperty, value); }
        }
        [Category("Layout"), DXTypedStyleDescription(typeof(BaseLayoutItem), "ShowCloseButton")]
        public MarkupExtension ShowCloseButton_Source {
            get { return GetSource_(BaseLayoutItem.ShowCloseButtonProperty); }
            set { SetSource(BaseLayoutItem.ShowCloseButtonProperty, value); }
        }
        /// <summary>
        /// Boolean under Layout. It is stored apart from ControlBoxContent and
        /// ControlBoxContentTemplate, which are grouped under Content.
        /// </summary>
        [Category("Layout"), DXTypedStyleDescription(typeof(BaseLayoutItem), "ShowControlBox")]
        public Boolean ShowControlBox {
            get { return GetValue<Boolean>(BaseLayoutItem.ShowControlBoxProperty, typeof(BaseLayoutItem)); }
            set { SetValue(BaseLayoutItem.ShowControlBoxProperty, value); }
        }
        [Category("Layout"), DXTypedStyleDescription(typeof(BaseLayoutItem), "ShowControlBox")]
        public MarkupExtension ShowControlBox_Source {
            get { return GetSource_(BaseLayoutItem.ShowControlBoxProperty); }
            set { SetSource(BaseLayoutItem.ShowControlBoxProperty, value); }
        }
        /// <summary>
        /// Object-typed like Caption but a separate identifier, so a style can give the tab header
        /// a value different from the caption.
        /// </summary>
        [Category("TabHeader"), DXTypedStyleDescription(typeof(BaseLayoutItem), "TabCaption")]
        public Object TabCaption {
            get { return GetValue<Object>(BaseLayoutItem.TabCaptionProperty, typeof(BaseLayoutItem)); }
            set { SetValue(BaseLayoutItem.TabCaptionProperty, value); }
        }
        [Category("TabHeader"), DXTypedStyleDescription(typeof(BaseLayoutItem), "TabCaption")]
        public MarkupExtension TabCaption_Source {
            get { return GetSource_(BaseLayoutItem.TabCaptionProperty); }
            set { SetSource(BaseLayoutItem.TabCaptionProperty, value); }
        }
        /// <summary>
        /// String under TabHeader, set independently of CaptionFormat.
        /// </summary>
        [Category("TabHeader"), DXTypedStyleDescription(typeof(BaseLayoutItem), "TabCaptionFormat")]
        public String TabCaptionFormat {
            get { return GetValue<String>(BaseLayoutItem.TabCaptionFormatProperty, typeof(BaseLayoutItem)); }
            set { SetValue(BaseLayoutItem.TabCaptionFormatProperty, value); }
        }
        [Category("TabHeader"), DXTypedStyleDescription(typeof(BaseLayoutItem), "TabCaptionFormat")]
        public MarkupExtension TabCaptionFormat_Source {
            get { return GetSource_(BaseLayoutItem.TabCaptionFormatProperty); }
            set { SetSource(BaseLayoutItem.TabCaptionFormatProperty, value); }
        }
        /// <summary>
        /// Double under TabHeader, independent of CaptionWidth in the Caption group.
        /// </summary>
        [Category("TabHeader"), DXTypedStyleDescription(typeof(BaseLayoutItem), "TabCaptionWidth")]
        public Double TabCaptionWidth {
            get { return GetValue<Double>(BaseLayoutItem.TabCaptionWidthProperty, typeof(BaseLayoutItem)); }
            set { SetValue(BaseLayoutItem.TabCaptionWidthProperty, value); }
        }
        [Category("TabHeader"), DXTypedStyleDescription(typeof(BaseLayoutItem), "TabCaptionWidth")]
        public MarkupExtension TabCaptionWidth_Source {
            get { return GetSource_(BaseLayoutItem.TabCaptionWidthProperty); }
            set { SetSource(BaseLayoutItem.TabCaptionWidthProperty, value); }
        }
        /// <summary>
        /// Uses System.Windows.TextTrimming with None, CharacterEllipsis and WordEllipsis.
        /// </summary>
        [Category("Caption"), DXTypedStyleDescription(typeof(BaseLayoutItem), "TextTrimming")]
        public TextTrimming TextTrimming {
            get { return GetValue<TextTrimming>(BaseLayoutItem.TextTrimmingProperty, typeof(BaseLayoutItem)); }
            set { SetValue(BaseLayoutItem.TextTrimmingProperty, value); }
        }
        [Category("Caption"), DXTypedStyleDescription(typeof(BaseLayoutItem), "TextTrimming")]
        public MarkupExtension TextTrimming_Source {
            get { return GetSource_(BaseLayoutItem.TextTrimmingProperty); }
            set { SetSource(BaseLayoutItem.TextTrimmingProperty, value); }
        }
        /// <summary>
        /// Uses System.Windows.TextWrapping with NoWrap, Wrap and WrapWithOverflow, stored
        /// separately from TextTrimming.
        /// </summary>
        [Category("Caption"), DXTypedStyleDescription(typeof(BaseLayoutItem), "TextWrapping")]
        public TextWrapping TextWrapping {
            get { return GetValue<TextWrapping>(BaseLayoutItem.TextWrappingProperty, typeof(BaseLayoutItem)); }
            set { SetValue(BaseLayoutItem.TextWrappingProperty, value); }
        }
        [Category("Caption"), DXTypedStyleDescription(typeof(BaseLayoutItem), "TextWrapping")]
        public MarkupExtension TextWrapping_Source {
            get { return GetSource_(BaseLayoutItem.TextWrappingProperty); }
            set { SetSource(BaseLayoutItem.TextWrappingProperty, value); }
        }
        /// <summary>
        /// Last pair in the region, Object-typed and grouped under Appearance. Its _Source twin
        /// accepts a MarkupExtension such as a Binding for the tooltip content.
        /// </summary>
        [Category("Appearance"), DXTypedStyleDescription(typeof(BaseLayoutItem), "ToolTip")]
        public Object ToolTip {
            get { return GetValue<Object>(BaseLayoutItem.ToolTipProperty, typeof(BaseLayoutItem)); }
            set { SetValue(BaseLayoutItem.ToolTipProperty, value); }
        }
        [Category("Appearance"), DXTypedStyleDescription(typeof(BaseLayoutItem), "ToolTip")]
        public MarkupExtension ToolTip_Source {
            // As in every _Source getter above, the read goes through GetSource_ with this entry's
            // identifier.
            get { return GetSource_(BaseLayoutItem.ToolTipProperty); }
            set { SetSource(BaseLayoutItem.ToolTipProperty, value); }
        }
        #endregion
    }
}
