/*
 * Exposes the dependency properties of DiagramItem as ordinary typed properties on a style object.
 * Each property comes in a pair. The plain member stores a literal value through the base class's
 * GetValue and SetValue. The matching _Source member stores a MarkupExtension, such as a binding
 * or resource reference, for the same dependency property through GetSource_ and SetSource. Both
 * halves of a pair use the same static property field of DiagramItem as their key, and that field
 * is the only link to the control. The class declares no fields, so all storage goes through the
 * ControlStyle base.
 */
using System;
using System.Windows;
using System.Windows.Markup;
using System.Windows.Media;
using DevExpress.Diagram.Core;
using System.Windows.Controls;
using DevExpress.Xpf;
namespace DevExpress.Xpf.Diagram.TypedStyles {
    
    /// <summary>
    /// Derives from ControlStyle and adds only accessors. To expose another DiagramItem property,
    /// add one typed member and one _Source member that point at the same static field, and copy
    /// the same attributes to both halves.
    /// </summary>
    public class DiagramItemStyle :
        System.Windows.Controls.TypedStyles.ControlStyle {
        
        /// <summary>
        /// Returns the DiagramItem type. Every getter below also passes this type to GetValue, and
        /// every accessor uses DiagramItem's static fields as keys, so this override and those keys
        /// must name the same control type.
        /// </summary>
        protected override Type GetTargetType() {
            return typeof(DiagramItem);
        }

        
        #region Properties

        
        /// <summary>
        /// Category only groups the member in property browsers and has no runtime effect. The
        /// description attribute takes the owner type and the property name as a string. In every
        /// pair here that string equals the member's own name, and a rename must update it by hand
        /// because the compiler does not check it.
        /// </summary>
        [System.ComponentModel.Category("Behavior")]
        [DevExpress.Xpf.TypedStyles.DXTypedStyleDescriptionAttribute(typeof(DiagramItem), "AffectedByLayoutAlgorithms")]
        public bool AffectedByLayoutAlgorithms {
            // Calls the generic GetValue with the dependency-property field as key and
            // typeof(DiagramItem) as a second argument. Every typed getter in this class follows
            // this pattern.
            get { return GetValue<bool>(DiagramItem.AffectedByLayoutAlgorithmsProperty, typeof(DiagramItem)); }
            // Uses the same key as the getter. If the setter named a different field than the
            // getter, the property would write one dependency property and read another.
            set { SetValue(DiagramItem.AffectedByLayoutAlgorithmsProperty, value); }
        }
        /// <summary>
        /// Uses the same key and description string as AffectedByLayoutAlgorithms but is typed as
        /// MarkupExtension. This lets a style supply a binding or resource reference instead of a
        /// literal bool.
        /// </summary>
        [DevExpress.Xpf.TypedStyles.DXTypedStyleDescriptionAttribute(typeof(DiagramItem), "AffectedByLayoutAlgorithms")]
        [System.ComponentModel.Category("Behavior")]
        public MarkupExtension AffectedByLayoutAlgorithms_Source {
            // Yields the stored MarkupExtension for this key, never a bool. Reading it tells
            // whether a source expression was set, not what that expression evaluates to.
            get {return GetSource_(DiagramItem.AffectedByLayoutAlgorithmsProperty);}
            // Accepts any MarkupExtension without checking that it will produce a bool. A
            // mismatched extension is not rejected here.
            set {SetSource(DiagramItem.AffectedByLayoutAlgorithmsProperty, value);}
        }
        
        /// <summary>
        /// Typed with the Sides type. The value passes to SetValue unchanged, and this accessor
        /// applies no rule about which values or combinations are allowed.
        /// </summary>
        [System.ComponentModel.Category("Layout")]
        [DevExpress.Xpf.TypedStyles.DXTypedStyleDescriptionAttribute(typeof(DiagramItem), "Anchors")]
        public Sides Anchors {
            get { return GetValue<Sides>(DiagramItem.AnchorsProperty, typeof(DiagramItem)); }
            set { SetValue(DiagramItem.AnchorsProperty, value); }
        }
        [DevExpress.Xpf.TypedStyles.DXTypedStyleDescriptionAttribute(typeof(DiagramItem), "Anchors")]
        [System.ComponentModel.Category("Layout")]
        public MarkupExtension Anchors_Source {
            get {return GetSource_(DiagramItem.AnchorsProperty);}
            set {SetSource(DiagramItem.AnchorsProperty, value);}
        }
        
        /// <summary>
        /// A double with no range check here. A style value of 450 or -30 reaches SetValue exactly
        /// as given, and any normalisation happens outside this class.
        /// </summary>
        [System.ComponentModel.Category("Size & Position")]
        [DevExpress.Xpf.TypedStyles.DXTypedStyleDescriptionAttribute(typeof(DiagramItem), "Angle")]
        public double Angle {
            get { return GetValue<double>(DiagramItem.AngleProperty, typeof(DiagramItem)); }
            set { SetValue(DiagramItem.AngleProperty, value); }
        }
        /// <summary>
        /// Shares its key with Angle, so a style that sets both addresses one dependency property
        /// twice. Which entry applies is decided in the base, not here.
        /// </summary>
        [DevExpress.Xpf.TypedStyles.DXTypedStyleDescriptionAttribute(typeof(DiagramItem), "Angle")]
        [System.ComponentModel.Category("Size & Position")]
        public MarkupExtension Angle_Source {
            get {return GetSource_(DiagramItem.AngleProperty);}
            set {SetSource(DiagramItem.AngleProperty, value);}
        }
        
        /// <summary>
        /// Browsable(false) hides it from property browsers, but it can still be set from code and
        /// XAML. The nullable type lets a style store null as a value distinct from every
        /// DiagramThemeColorId value.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        [DevExpress.Xpf.TypedStyles.DXTypedStyleDescriptionAttribute(typeof(DiagramItem), "BackgroundId")]
        public DiagramThemeColorId? BackgroundId {
            // The type argument is the nullable form, so the getter's result can be null. The
            // property type and the type argument must change together, since GetValue<T> has to
            // return the property's type.
            get { return GetValue<DiagramThemeColorId?>(DiagramItem.BackgroundIdProperty, typeof(DiagramItem)); }
            set { SetValue(DiagramItem.BackgroundIdProperty, value); }
        }
        [DevExpress.Xpf.TypedStyles.DXTypedStyleDescriptionAttribute(typeof(DiagramItem), "BackgroundId")]
        [System.ComponentModel.Browsable(false)]
        public MarkupExtension BackgroundId_Source {
            get {return GetSource_(DiagramItem.BackgroundIdProperty);}
            set {SetSource(DiagramItem.BackgroundIdProperty, value);}
        }
        
        /// <summary>
        /// Typed bool? rather than bool, unlike CanCopy and CanDelete, so a style can store and
        /// return null as a third state besides true and false.
        /// </summary>
        [DevExpress.Xpf.TypedStyles.DXTypedStyleDescriptionAttribute(typeof(DiagramItem), "CanAttachConnectorBeginPoint")]
        [System.ComponentModel.Category("Behavior")]
        public bool? CanAttachConnectorBeginPoint {
            get { return GetValue<bool?>(DiagramItem.CanAttachConnectorBeginPointProperty, typeof(DiagramItem)); }
            set { SetValue(DiagramItem.CanAttachConnectorBeginPointProperty, value); }
        }
        [DevExpress.Xpf.TypedStyles.DXTypedStyleDescriptionAttribute(typeof(DiagramItem), "CanAttachConnectorBeginPoint")]
        [System.ComponentModel.Category("Behavior")]
        public MarkupExtension CanAttachConnectorBeginPoint_Source {
            get {return GetSource_(DiagramItem.CanAttachConnectorBeginPointProperty);}
            set {SetSource(DiagramItem.CanAttachConnectorBeginPointProperty, value);}
        }
        
        /// <summary>
        /// Has its own key, separate from the begin-point flag. A style can give the two different
        /// values, for example true for the begin point and false for the end point.
        /// </summary>
        [System.ComponentModel.Category("Behavior")]
        [DevExpress.Xpf.TypedStyles.DXTypedStyleDescriptionAttribute(typeof(DiagramItem), "CanAttachConnectorEndPoint")]
        public bool? CanAttachConnectorEndPoint {
            get { return GetValue<bool?>(DiagramItem.CanAttachConnectorEndPointProperty, typeof(DiagramItem)); }
            set { SetValue(DiagramItem.CanAttachConnectorEndPointProperty, value); }
        }
        [DevExpress.Xpf.TypedStyles.DXTypedStyleDescriptionAttribute(typeof(DiagramItem), "CanAttachConnectorEndPoint")]
        [System.ComponentModel.Category("Behavior")]
        public MarkupExtension CanAttachConnectorEndPoint_Source {
            get {return GetSource_(DiagramItem.CanAttachConnectorEndPointProperty);}
            set {SetSource(DiagramItem.CanAttachConnectorEndPointProperty, value);}
        }
        
        /// <summary>
        /// Passes null, true and false to SetValue without any conversion, like the other nullable
        /// permission flags.
        /// </summary>
        [System.ComponentModel.Category("Behavior")]
        [DevExpress.Xpf.TypedStyles.DXTypedStyleDescriptionAttribute(typeof(DiagramItem), "CanChangeParent")]
        public bool? CanChangeParent {
            get { return GetValue<bool?>(DiagramItem.CanChangeParentProperty, typeof(DiagramItem)); }
            set { SetValue(DiagramItem.CanChangeParentProperty, value); }
        }
        [System.ComponentModel.Category("Behavior")]
        [DevExpress.Xpf.TypedStyles.DXTypedStyleDescriptionAttribute(typeof(DiagramItem), "CanChangeParent")]
        public MarkupExtension CanChangeParent_Source {
            get {return GetSource_(DiagramItem.CanChangeParentProperty);}
            set {SetSource(DiagramItem.CanChangeParentProperty, value);}
        }
        
        /// <summary>
        /// One of three Can* members typed as plain bool, along with CanDelete and
        /// CanHideSubordinates. A style cannot store null for it.
        /// </summary>
        [System.ComponentModel.Category("Behavior")]
        [DevExpress.Xpf.TypedStyles.DXTypedStyleDescriptionAttribute(typeof(DiagramItem), "CanCopy")]
        public bool CanCopy {
            get { return GetValue<bool>(DiagramItem.CanCopyProperty, typeof(DiagramItem)); }
            set { SetValue(DiagramItem.CanCopyProperty, value); }
        }
        [DevExpress.Xpf.TypedStyles.DXTypedStyleDescriptionAttribute(typeof(DiagramItem), "CanCopy")]
        [System.ComponentModel.Category("Behavior")]
        public MarkupExtension CanCopy_Source {
            get {return GetSource_(DiagramItem.CanCopyProperty);}
            set {SetSource(DiagramItem.CanCopyProperty, value);}
        }
        
        /// <summary>
        /// Shares a name stem with CanCopy but is typed bool? and uses a separate key. Setting
        /// CanCopy in a style leaves this one untouched, and the reverse holds too.
        /// </summary>
        [System.ComponentModel.Category("Behavior")]
        [DevExpress.Xpf.TypedStyles.DXTypedStyleDescriptionAttribute(typeof(DiagramItem), "CanCopyWithoutParent")]
        public bool? CanCopyWithoutParent {
            get { return GetValue<bool?>(DiagramItem.CanCopyWithoutParentProperty, typeof(DiagramItem)); }
            set { SetValue(DiagramItem.CanCopyWithoutParentProperty, value); }
        }
        [DevExpress.Xpf.TypedStyles.DXTypedStyleDescriptionAttribute(typeof(DiagramItem), "CanCopyWithoutParent")]
        [System.ComponentModel.Category("Behavior")]
        public MarkupExtension CanCopyWithoutParent_Source {
            get {return GetSource_(DiagramItem.CanCopyWithoutParentProperty);}
            set {SetSource(DiagramItem.CanCopyWithoutParentProperty, value);}
        }
        
        /// <summary>
        /// Plain bool like CanCopy. In XAML, text such as "True" is converted to bool by the XAML
        /// parser before this setter runs.
        /// </summary>
        [System.ComponentModel.Category("Behavior")]
        [DevExpress.Xpf.TypedStyles.DXTypedStyleDescriptionAttribute(typeof(DiagramItem), "CanDelete")]
        public bool CanDelete {
            get { return GetValue<bool>(DiagramItem.CanDeleteProperty, typeof(DiagramItem)); }
            set { SetValue(DiagramItem.CanDeleteProperty, value); }
        }
        [System.ComponentModel.Category("Behavior")]
        [DevExpress.Xpf.TypedStyles.DXTypedStyleDescriptionAttribute(typeof(DiagramItem), "CanDelete")]
        public MarkupExtension CanDelete_Source {
            get {return GetSource_(DiagramItem.CanDeleteProperty);}
            set {SetSource(DiagramItem.CanDeleteProperty, value);}
        }
        
        /// <summary>
        /// Follows the same pattern as CanCopyWithoutParent, here for deletion: nullable, with its
        /// own key. Its _Source counterpart repeats the same attributes so both halves are grouped
        /// together.
        /// </summary>
        [System.ComponentModel.Category("Behavior")]
        [DevExpress.Xpf.TypedStyles.DXTypedStyleDescriptionAttribute(typeof(DiagramItem), "CanDeleteWithoutParent")]
        public bool? CanDeleteWithoutParent {
            get { return GetValue<bool?>(DiagramItem.CanDeleteWithoutParentProperty, typeof(DiagramItem)); }
            set { SetValue(DiagramItem.CanDeleteWithoutParentProperty, value); }
        }
        [System.ComponentModel.Category("Behavior")]
        [DevExpress.Xpf.TypedStyles.DXTypedStyleDescriptionAttribute(typeof(DiagramItem), "CanDeleteWithoutParent")]
        public MarkupExtension CanDeleteWithoutParent_Source {
            get {return GetSource_(DiagramItem.CanDeleteWithoutParentProperty);}
            set {SetSource(DiagramItem.CanDeleteWithoutParentProperty, value);}
        }
        
        /// <summary>
        /// To change this flag's type, change the property type and the GetValue type argument
        /// together. The compiler only checks that those two agree, not that they match the
        /// dependency property's registered type.
        /// </summary>
        [System.ComponentModel.Category("Behavior")]
        [DevExpress.Xpf.TypedStyles.DXTypedStyleDescriptionAttribute(typeof(DiagramItem), "CanEdit")]
        public bool? CanEdit {
            get { return GetValue<bool?>(DiagramItem.CanEditProperty, typeof(DiagramItem)); }
            set { SetValue(DiagramItem.CanEditProperty, value); }
        }
        [System.ComponentModel.Category("Behavior")]
        [DevExpress.Xpf.TypedStyles.DXTypedStyleDescriptionAttribute(typeof(DiagramItem), "CanEdit")]
        public MarkupExtension CanEdit_Source {
            get {return GetSource_(DiagramItem.CanEditProperty);}
            set {SetSource(DiagramItem.CanEditProperty, value);}
        }
        
        /// <summary>
        /// Sits in the "Expand &amp; Collapse" category with the CollapseButton members rather than
        /// under Behavior. The category string must match exactly, including the ampersand and
        /// spaces, or browsers show it as a separate group.
        /// </summary>
        [System.ComponentModel.Category("Expand & Collapse")]
        [DevExpress.Xpf.TypedStyles.DXTypedStyleDescriptionAttribute(typeof(DiagramItem), "CanHideSubordinates")]
        public bool CanHideSubordinates {
            get { return GetValue<bool>(DiagramItem.CanHideSubordinatesProperty, typeof(DiagramItem)); }
            set { SetValue(DiagramItem.CanHideSubordinatesProperty, value); }
        }
        [DevExpress.Xpf.TypedStyles.DXTypedStyleDescriptionAttribute(typeof(DiagramItem), "CanHideSubordinates")]
        [System.ComponentModel.Category("Expand & Collapse")]
        public MarkupExtension CanHideSubordinates_Source {
            get {return GetSource_(DiagramItem.CanHideSubordinatesProperty);}
            set {SetSource(DiagramItem.CanHideSubordinatesProperty, value);}
        }
        
        /// <summary>
        /// A nullable Behavior flag with its own key. The style only records the value and does not
        /// react when it changes.
        /// </summary>
        [System.ComponentModel.Category("Behavior")]
        [DevExpress.Xpf.TypedStyles.DXTypedStyleDescriptionAttribute(typeof(DiagramItem), "CanMove")]
        public bool? CanMove {
            get { return GetValue<bool?>(DiagramItem.CanMoveProperty, typeof(DiagramItem)); }
            set { SetValue(DiagramItem.CanMoveProperty, value); }
        }
        [System.ComponentModel.Category("Behavior")]
        [DevExpress.Xpf.TypedStyles.DXTypedStyleDescriptionAttribute(typeof(DiagramItem), "CanMove")]
        public MarkupExtension CanMove_Source {
            get {return GetSource_(DiagramItem.CanMoveProperty);}
            set {SetSource(DiagramItem.CanMoveProperty, value);}
        }
        
        /// <summary>
        /// Uses the same nullable shape as CanMove, with a separate key, so a style can allow one
        /// without the other.
        /// </summary>
        [System.ComponentModel.Category("Behavior")]
        [DevExpress.Xpf.TypedStyles.DXTypedStyleDescriptionAttribute(typeof(DiagramItem), "CanResize")]
        public bool? CanResize {
            get { return GetValue<bool?>(DiagramItem.CanResizeProperty, typeof(DiagramItem)); }
            set { SetValue(DiagramItem.CanResizeProperty, value); }
        }
        [System.ComponentModel.Category("Behavior")]
        [DevExpress.Xpf.TypedStyles.DXTypedStyleDescriptionAttribute(typeof(DiagramItem), "CanResize")]
        public MarkupExtension CanResize_Source {
            get {return GetSource_(DiagramItem.CanResizeProperty);}
            set {SetSource(DiagramItem.CanResizeProperty, value);}
        }
        
        [System.ComponentModel.Category("Behavior")]
        [DevExpress.Xpf.TypedStyles.DXTypedStyleDescriptionAttribute(typeof(DiagramItem), "CanRotate")]
        public bool? CanRotate {
            get { return GetValue<bool?>(DiagramItem.CanRotateProperty, typeof(DiagramItem)); }
            set { SetValue(DiagramItem.CanRotateProperty, value); }
        }
        [System.ComponentModel.Category("Behavior")]
        [DevExpress.Xpf.TypedStyles.DXTypedStyleDescriptionAttribute(typeof(DiagramItem), "CanRotate")]
        public MarkupExtension CanRotate_Source {
            get {return GetSource_(DiagramItem.CanRotateProperty);}
            set {SetSource(DiagramItem.CanRotateProperty, value);}
        }
        
        /// <summary>
        /// Setting this in a style stores the value through SetValue. Nothing in this class
        /// observes the change or updates any selection.
        /// </summary>
        [System.ComponentModel.Category("Behavior")]
        [DevExpress.Xpf.TypedStyles.DXTypedStyleDescriptionAttribute(typeof(DiagramItem), "CanSelect")]
        public bool? CanSelect {
            get { return GetValue<bool?>(DiagramItem.CanSelectProperty, typeof(DiagramItem)); }
            set { SetValue(DiagramItem.CanSelectProperty, value); }
        }
        [System.ComponentModel.Category("Behavior")]
        [DevExpress.Xpf.TypedStyles.DXTypedStyleDescriptionAttribute(typeof(DiagramItem), "CanSelect")]
        public MarkupExtension CanSelect_Source {
            get {return GetSource_(DiagramItem.CanSelectProperty);}
            set {SetSource(DiagramItem.CanSelectProperty, value);}
        }
        
        /// <summary>
        /// Uses its own key, separate from CanSnapToThisItem. A style can set the two
        /// independently, for example true here and null for the other.
        /// </summary>
        [System.ComponentModel.Category("Behavior")]
        [DevExpress.Xpf.TypedStyles.DXTypedStyleDescriptionAttribute(typeof(DiagramItem), "CanSnapToOtherItems")]
        public bool? CanSnapToOtherItems {
            get { return GetValue<bool?>(DiagramItem.CanSnapToOtherItemsProperty, typeof(DiagramItem)); }
            set { SetValue(DiagramItem.CanSnapToOtherItemsProperty, value); }
        }
        [DevExpress.Xpf.TypedStyles.DXTypedStyleDescriptionAttribute(typeof(DiagramItem), "CanSnapToOtherItems")]
        [System.ComponentModel.Category("Behavior")]
        public MarkupExtension CanSnapToOtherItems_Source {
            get {return GetSource_(DiagramItem.CanSnapToOtherItemsProperty);}
            set {SetSource(DiagramItem.CanSnapToOtherItemsProperty, value);}
        }
        
        /// <summary>
        /// Covers the opposite direction from CanSnapToOtherItems and is not derived from it.
        /// Leaving this unset does not copy the other flag's value.
        /// </summary>
        [System.ComponentModel.Category("Behavior")]
        [DevExpress.Xpf.TypedStyles.DXTypedStyleDescriptionAttribute(typeof(DiagramItem), "CanSnapToThisItem")]
        public bool? CanSnapToThisItem {
            get { return GetValue<bool?>(DiagramItem.CanSnapToThisItemProperty, typeof(DiagramItem)); }
            set { SetValue(DiagramItem.CanSnapToThisItemProperty, value); }
        }
        [DevExpress.Xpf.TypedStyles.DXTypedStyleDescriptionAttribute(typeof(DiagramItem), "CanSnapToThisItem")]
        [System.ComponentModel.Category("Behavior")]
        public MarkupExtension CanSnapToThisItem_Source {
            get {return GetSource_(DiagramItem.CanSnapToThisItemProperty);}
            set {SetSource(DiagramItem.CanSnapToThisItemProperty, value);}
        }
        
        /// <summary>
        /// Typed with Alignment, the same type the vertical counterpart uses, not WPF's
        /// HorizontalAlignment. Any Alignment value therefore type-checks for either axis.
        /// </summary>
        [System.ComponentModel.Category("Expand & Collapse")]
        [DevExpress.Xpf.TypedStyles.DXTypedStyleDescriptionAttribute(typeof(DiagramItem), "CollapseButtonHorizontalAlignment")]
        public Alignment CollapseButtonHorizontalAlignment {
            get { return GetValue<Alignment>(DiagramItem.CollapseButtonHorizontalAlignmentProperty, typeof(DiagramItem)); }
            set { SetValue(DiagramItem.CollapseButtonHorizontalAlignmentProperty, value); }
        }
        [DevExpress.Xpf.TypedStyles.DXTypedStyleDescriptionAttribute(typeof(DiagramItem), "CollapseButtonHorizontalAlignment")]
        [System.ComponentModel.Category("Expand & Collapse")]
        public MarkupExtension CollapseButtonHorizontalAlignment_Source {
            get {return GetSource_(DiagramItem.CollapseButtonHorizontalAlignmentProperty);}
            set {SetSource(DiagramItem.CollapseButtonHorizontalAlignmentProperty, value);}
        }
        
        /// <summary>
        /// A System.Windows.Point. In XAML, text such as "4,-2" is parsed by the Point type
        /// converter into X=4, Y=-2 before it reaches SetValue.
        /// </summary>
        [System.ComponentModel.Category("Expand & Collapse")]
        [DevExpress.Xpf.TypedStyles.DXTypedStyleDescriptionAttribute(typeof(DiagramItem), "CollapseButtonOffset")]
        public Point CollapseButtonOffset {
            get { return GetValue<Point>(DiagramItem.CollapseButtonOffsetProperty, typeof(DiagramItem)); }
            set { SetValue(DiagramItem.CollapseButtonOffsetProperty, value); }
        }
        [DevExpress.Xpf.TypedStyles.DXTypedStyleDescriptionAttribute(typeof(DiagramItem), "CollapseButtonOffset")]
        [System.ComponentModel.Category("Expand & Collapse")]
        public MarkupExtension CollapseButtonOffset_Source {
            get {return GetSource_(DiagramItem.CollapseButtonOffsetProperty);}
            set {SetSource(DiagramItem.CollapseButtonOffsetProperty, value);}
        }
        
        /// <summary>
        /// Also a Point, but with its own key, distinct from CollapseButtonOffset. Setting one does
        /// not change the other in this class.
        /// </summary>
        [System.ComponentModel.Category("Expand & Collapse")]
        [DevExpress.Xpf.TypedStyles.DXTypedStyleDescriptionAttribute(typeof(DiagramItem), "CollapseButtonPosition")]
        public Point CollapseButtonPosition {
            get { return GetValue<Point>(DiagramItem.CollapseButtonPositionProperty, typeof(DiagramItem)); }
            set { SetValue(DiagramItem.CollapseButtonPositionProperty, value); }
        }
        [System.ComponentModel.Category("Expand & Collapse")]
        [DevExpress.Xpf.TypedStyles.DXTypedStyleDescriptionAttribute(typeof(DiagramItem), "CollapseButtonPosition")]
        public MarkupExtension CollapseButtonPosition_Source {
            get {return GetSource_(DiagramItem.CollapseButtonPositionProperty);}
            set {SetSource(DiagramItem.CollapseButtonPositionProperty, value);}
        }
        
        /// <summary>
        /// Must use the vertical field in both accessors. Copying the horizontal member and
        /// forgetting to swap the key would make both alignments write the same dependency
        /// property.
        /// </summary>
        [System.ComponentModel.Category("Expand & Collapse")]
        [DevExpress.Xpf.TypedStyles.DXTypedStyleDescriptionAttribute(typeof(DiagramItem), "CollapseButtonVerticalAlignment")]
        public Alignment CollapseButtonVerticalAlignment {
            get { return GetValue<Alignment>(DiagramItem.CollapseButtonVerticalAlignmentProperty, typeof(DiagramItem)); }
            set { SetValue(DiagramItem.CollapseButtonVerticalAlignmentProperty, value); }
        }
        [System.ComponentModel.Category("Expand & Collapse")]
        [DevExpress.Xpf.TypedStyles.DXTypedStyleDescriptionAttribute(typeof(DiagramItem), "CollapseButtonVerticalAlignment")]
        public MarkupExtension CollapseButtonVerticalAlignment_Source {
            get {return GetSource_(DiagramItem.CollapseButtonVerticalAlignmentProperty);}
            set {SetSource(DiagramItem.CollapseButtonVerticalAlignmentProperty, value);}
        }
        
        /// <summary>
        /// The property and its type share the name CollapseButtonVisibilityMode. In the return
        /// type and the GetValue type argument, the name refers to the type, because those
        /// positions accept only types.
        /// </summary>
        [System.ComponentModel.Category("Expand & Collapse")]
        [DevExpress.Xpf.TypedStyles.DXTypedStyleDescriptionAttribute(typeof(DiagramItem), "CollapseButtonVisibilityMode")]
        public CollapseButtonVisibilityMode CollapseButtonVisibilityMode {
            get { return GetValue<CollapseButtonVisibilityMode>(DiagramItem.CollapseButtonVisibilityModeProperty, typeof(DiagramItem)); }
            set { SetValue(DiagramItem.CollapseButtonVisibilityModeProperty, value); }
        }
        [System.ComponentModel.Category("Expand & Collapse")]
        [DevExpress.Xpf.TypedStyles.DXTypedStyleDescriptionAttribute(typeof(DiagramItem), "CollapseButtonVisibilityMode")]
        public MarkupExtension CollapseButtonVisibilityMode_Source {
            get {return GetSource_(DiagramItem.CollapseButtonVisibilityModeProperty);}
            set {SetSource(DiagramItem.CollapseButtonVisibilityModeProperty, value);}
        }
        
        /// <summary>
        /// Browsable(false) on both halves keeps this collection out of property browsers, though
        /// XAML and code can still assign it. A null assignment is passed to SetValue as is.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        [DevExpress.Xpf.TypedStyles.DXTypedStyleDescriptionAttribute(typeof(DiagramItem), "ConnectionPoints")]
        public DiagramPointCollection ConnectionPoints {
            get { return GetValue<DiagramPointCollection>(DiagramItem.ConnectionPointsProperty, typeof(DiagramItem)); }
            set { SetValue(DiagramItem.ConnectionPointsProperty, value); }
        }
        [System.ComponentModel.Browsable(false)]
        [DevExpress.Xpf.TypedStyles.DXTypedStyleDescriptionAttribute(typeof(DiagramItem), "ConnectionPoints")]
        public MarkupExtension ConnectionPoints_Source {
            get {return GetSource_(DiagramItem.ConnectionPointsProperty);}
            set {SetSource(DiagramItem.ConnectionPointsProperty, value);}
        }
        
        /// <summary>
        /// Typed object, so any value type-checks, including null. Because the getter's type
        /// argument is object, callers must cast the result themselves.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        [DevExpress.Xpf.TypedStyles.DXTypedStyleDescriptionAttribute(typeof(DiagramItem), "CustomStyleId")]
        public object CustomStyleId {
            get { return GetValue<object>(DiagramItem.CustomStyleIdProperty, typeof(DiagramItem)); }
            set { SetValue(DiagramItem.CustomStyleIdProperty, value); }
        }
        [DevExpress.Xpf.TypedStyles.DXTypedStyleDescriptionAttribute(typeof(DiagramItem), "CustomStyleId")]
        [System.ComponentModel.Browsable(false)]
        public MarkupExtension CustomStyleId_Source {
            get {return GetSource_(DiagramItem.CustomStyleIdProperty);}
            set {SetSource(DiagramItem.CustomStyleIdProperty, value);}
        }
        
        /// <summary>
        /// Has the same shape as BackgroundId and StrokeId: a nullable theme colour id, hidden from
        /// property browsers on both halves.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        [DevExpress.Xpf.TypedStyles.DXTypedStyleDescriptionAttribute(typeof(DiagramItem), "ForegroundId")]
        public DiagramThemeColorId? ForegroundId {
            get { return GetValue<DiagramThemeColorId?>(DiagramItem.ForegroundIdProperty, typeof(DiagramItem)); }
            set { SetValue(DiagramItem.ForegroundIdProperty, value); }
        }
        [DevExpress.Xpf.TypedStyles.DXTypedStyleDescriptionAttribute(typeof(DiagramItem), "ForegroundId")]
        [System.ComponentModel.Browsable(false)]
        public MarkupExtension ForegroundId_Source {
            get {return GetSource_(DiagramItem.ForegroundIdProperty);}
            set {SetSource(DiagramItem.ForegroundIdProperty, value);}
        }
        
        /// <summary>
        /// A plain bool placed in the Behavior category, not in "Expand &amp; Collapse" with
        /// CanHideSubordinates. Changing its category would only change how browsers group it.
        /// </summary>
        [System.ComponentModel.Category("Behavior")]
        [DevExpress.Xpf.TypedStyles.DXTypedStyleDescriptionAttribute(typeof(DiagramItem), "MoveWithSubordinates")]
        public bool MoveWithSubordinates {
            get { return GetValue<bool>(DiagramItem.MoveWithSubordinatesProperty, typeof(DiagramItem)); }
            set { SetValue(DiagramItem.MoveWithSubordinatesProperty, value); }
        }
        [System.ComponentModel.Category("Behavior")]
        [DevExpress.Xpf.TypedStyles.DXTypedStyleDescriptionAttribute(typeof(DiagramItem), "MoveWithSubordinates")]
        public MarkupExtension MoveWithSubordinates_Source {
            get {return GetSource_(DiagramItem.MoveWithSubordinatesProperty);}
            set {SetSource(DiagramItem.MoveWithSubordinatesProperty, value);}
        }
        
        /// <summary>
        /// A Point under Layout. In XAML, "100,50" becomes X=100, Y=50 before SetValue receives it.
        /// </summary>
        [System.ComponentModel.Category("Layout")]
        [DevExpress.Xpf.TypedStyles.DXTypedStyleDescriptionAttribute(typeof(DiagramItem), "Position")]
        public Point Position {
            get { return GetValue<Point>(DiagramItem.PositionProperty, typeof(DiagramItem)); }
            set { SetValue(DiagramItem.PositionProperty, value); }
        }
        [System.ComponentModel.Category("Layout")]
        [DevExpress.Xpf.TypedStyles.DXTypedStyleDescriptionAttribute(typeof(DiagramItem), "Position")]
        public MarkupExtension Position_Source {
            get {return GetSource_(DiagramItem.PositionProperty);}
            set {SetSource(DiagramItem.PositionProperty, value);}
        }
        
        /// <summary>
        /// Typed as the ISelectionLayer interface, so any implementing object or null type-checks
        /// here. If the type changes, the property type and the GetValue type argument must change
        /// together.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        [DevExpress.Xpf.TypedStyles.DXTypedStyleDescriptionAttribute(typeof(DiagramItem), "SelectionLayer")]
        public ISelectionLayer SelectionLayer {
            get { return GetValue<ISelectionLayer>(DiagramItem.SelectionLayerProperty, typeof(DiagramItem)); }
            set { SetValue(DiagramItem.SelectionLayerProperty, value); }
        }
        [DevExpress.Xpf.TypedStyles.DXTypedStyleDescriptionAttribute(typeof(DiagramItem), "SelectionLayer")]
        [System.ComponentModel.Browsable(false)]
        public MarkupExtension SelectionLayer_Source {
            get {return GetSource_(DiagramItem.SelectionLayerProperty);}
            set {SetSource(DiagramItem.SelectionLayerProperty, value);}
        }
        
        /// <summary>
        /// Carries both Browsable(false) and Category("Appearance"), so the category has no visible
        /// effect in browsers that honour Browsable. The _Source half lists the same three
        /// attributes in a different order, which C# treats as equivalent.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.Category("Appearance")]
        [DevExpress.Xpf.TypedStyles.DXTypedStyleDescriptionAttribute(typeof(DiagramItem), "Stroke")]
        public Brush Stroke {
            get { return GetValue<Brush>(DiagramItem.StrokeProperty, typeof(DiagramItem)); }
            set { SetValue(DiagramItem.StrokeProperty, value); }
        }
        [DevExpress.Xpf.TypedStyles.DXTypedStyleDescriptionAttribute(typeof(DiagramItem), "Stroke")]
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.Category("Appearance")]
        public MarkupExtension Stroke_Source {
            get {return GetSource_(DiagramItem.StrokeProperty);}
            set {SetSource(DiagramItem.StrokeProperty, value);}
        }
        
        /// <summary>
        /// A WPF DoubleCollection. XAML text such as "4 2" is parsed by its converter into two
        /// entries, 4 and 2, before the setter runs.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.Category("Appearance")]
        [DevExpress.Xpf.TypedStyles.DXTypedStyleDescriptionAttribute(typeof(DiagramItem), "StrokeDashArray")]
        public DoubleCollection StrokeDashArray {
            get { return GetValue<DoubleCollection>(DiagramItem.StrokeDashArrayProperty, typeof(DiagramItem)); }
            set { SetValue(DiagramItem.StrokeDashArrayProperty, value); }
        }
        [DevExpress.Xpf.TypedStyles.DXTypedStyleDescriptionAttribute(typeof(DiagramItem), "StrokeDashArray")]
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.Category("Appearance")]
        public MarkupExtension StrokeDashArray_Source {
            get {return GetSource_(DiagramItem.StrokeDashArrayProperty);}
            set {SetSource(DiagramItem.StrokeDashArrayProperty, value);}
        }
        
        /// <summary>
        /// Stroke holds a Brush, while StrokeId holds a nullable theme colour id. Each has its own
        /// key, so a style may set both.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        [DevExpress.Xpf.TypedStyles.DXTypedStyleDescriptionAttribute(typeof(DiagramItem), "StrokeId")]
        public DiagramThemeColorId? StrokeId {
            get { return GetValue<DiagramThemeColorId?>(DiagramItem.StrokeIdProperty, typeof(DiagramItem)); }
            set { SetValue(DiagramItem.StrokeIdProperty, value); }
        }
        [DevExpress.Xpf.TypedStyles.DXTypedStyleDescriptionAttribute(typeof(DiagramItem), "StrokeId")]
        [System.ComponentModel.Browsable(false)]
        public MarkupExtension StrokeId_Source {
            get {return GetSource_(DiagramItem.StrokeIdProperty);}
            set {SetSource(DiagramItem.StrokeIdProperty, value);}
        }
        
        /// <summary>
        /// A double with no validation here. Values of 0, negative numbers or NaN reach SetValue
        /// unchanged.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.Category("Appearance")]
        [DevExpress.Xpf.TypedStyles.DXTypedStyleDescriptionAttribute(typeof(DiagramItem), "StrokeThickness")]
        public double StrokeThickness {
            get { return GetValue<double>(DiagramItem.StrokeThicknessProperty, typeof(DiagramItem)); }
            set { SetValue(DiagramItem.StrokeThicknessProperty, value); }
        }
        [DevExpress.Xpf.TypedStyles.DXTypedStyleDescriptionAttribute(typeof(DiagramItem), "StrokeThickness")]
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.Category("Appearance")]
        public MarkupExtension StrokeThickness_Source {
            get {return GetSource_(DiagramItem.StrokeThicknessProperty);}
            set {SetSource(DiagramItem.StrokeThicknessProperty, value);}
        }
        
        /// <summary>
        /// A string, so null can be stored. The condition text is neither parsed nor checked by
        /// this accessor.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        [DevExpress.Xpf.TypedStyles.DXTypedStyleDescriptionAttribute(typeof(DiagramItem), "TemplateCondition")]
        public string TemplateCondition {
            get { return GetValue<string>(DiagramItem.TemplateConditionProperty, typeof(DiagramItem)); }
            set { SetValue(DiagramItem.TemplateConditionProperty, value); }
        }
        [DevExpress.Xpf.TypedStyles.DXTypedStyleDescriptionAttribute(typeof(DiagramItem), "TemplateCondition")]
        [System.ComponentModel.Browsable(false)]
        public MarkupExtension TemplateCondition_Source {
            get {return GetSource_(DiagramItem.TemplateConditionProperty);}
            set {SetSource(DiagramItem.TemplateConditionProperty, value);}
        }
        
        /// <summary>
        /// Related to TemplateCondition by name only. The two use independent keys, and a style can
        /// set one without the other.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        [DevExpress.Xpf.TypedStyles.DXTypedStyleDescriptionAttribute(typeof(DiagramItem), "TemplateName")]
        public string TemplateName {
            get { return GetValue<string>(DiagramItem.TemplateNameProperty, typeof(DiagramItem)); }
            set { SetValue(DiagramItem.TemplateNameProperty, value); }
        }
        [System.ComponentModel.Browsable(false)]
        [DevExpress.Xpf.TypedStyles.DXTypedStyleDescriptionAttribute(typeof(DiagramItem), "TemplateName")]
        public MarkupExtension TemplateName_Source {
            get {return GetSource_(DiagramItem.TemplateNameProperty);}
            set {SetSource(DiagramItem.TemplateNameProperty, value);}
        }
        
        /// <summary>
        /// This member and TextDecorations carry no Category or Browsable attribute, unlike most
        /// members above. They therefore stay visible in property browsers but outside the named
        /// groups.
        /// </summary>
        [DevExpress.Xpf.TypedStyles.DXTypedStyleDescriptionAttribute(typeof(DiagramItem), "TextAlignment")]
        public TextAlignment TextAlignment {
            get { return GetValue<TextAlignment>(DiagramItem.TextAlignmentProperty, typeof(DiagramItem)); }
            set { SetValue(DiagramItem.TextAlignmentProperty, value); }
        }
        [DevExpress.Xpf.TypedStyles.DXTypedStyleDescriptionAttribute(typeof(DiagramItem), "TextAlignment")]
        public MarkupExtension TextAlignment_Source {
            get {return GetSource_(DiagramItem.TextAlignmentProperty);}
            set {SetSource(DiagramItem.TextAlignmentProperty, value);}
        }
        
        /// <summary>
        /// A WPF TextDecorationCollection. XAML text such as "Underline" is converted by its type
        /// converter before the setter receives it.
        /// </summary>
        [DevExpress.Xpf.TypedStyles.DXTypedStyleDescriptionAttribute(typeof(DiagramItem), "TextDecorations")]
        public TextDecorationCollection TextDecorations {
            get { return GetValue<TextDecorationCollection>(DiagramItem.TextDecorationsProperty, typeof(DiagramItem)); }
            set { SetValue(DiagramItem.TextDecorationsProperty, value); }
        }
        [DevExpress.Xpf.TypedStyles.DXTypedStyleDescriptionAttribute(typeof(DiagramItem), "TextDecorations")]
        public MarkupExtension TextDecorations_Source {
            get {return GetSource_(DiagramItem.TextDecorationsProperty);}
            set {SetSource(DiagramItem.TextDecorationsProperty, value);}
        }
        
        /// <summary>
        /// Hidden by Browsable(false) on both halves, like the other Id members. Its type,
        /// DiagramItemStyleId, is distinct from this DiagramItemStyle class despite the similar
        /// name.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        [DevExpress.Xpf.TypedStyles.DXTypedStyleDescriptionAttribute(typeof(DiagramItem), "ThemeStyleId")]
        public DiagramItemStyleId ThemeStyleId {
            get { return GetValue<DiagramItemStyleId>(DiagramItem.ThemeStyleIdProperty, typeof(DiagramItem)); }
            set { SetValue(DiagramItem.ThemeStyleIdProperty, value); }
        }
        [System.ComponentModel.Browsable(false)]
        [DevExpress.Xpf.TypedStyles.DXTypedStyleDescriptionAttribute(typeof(DiagramItem), "ThemeStyleId")]
        public MarkupExtension ThemeStyleId_Source {
            get {return GetSource_(DiagramItem.ThemeStyleIdProperty);}
            set {SetSource(DiagramItem.ThemeStyleIdProperty, value);}
        }
        
        /// <summary>
        /// EditorBrowsable(Never) hides it from code completion rather than from property browsers,
        /// and it stays callable from code and settable in XAML. Like Angle, it is a double with no
        /// range check here.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        [DevExpress.Xpf.TypedStyles.DXTypedStyleDescriptionAttribute(typeof(DiagramItem), "Weight")]
        public double Weight {
            get { return GetValue<double>(DiagramItem.WeightProperty, typeof(DiagramItem)); }
            set { SetValue(DiagramItem.WeightProperty, value); }
        }
        /// <summary>
        /// Repeats EditorBrowsable(Never) so this half is hidden the same way as Weight. Without
        /// it, Weight_Source alone would still appear in completion lists.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        [DevExpress.Xpf.TypedStyles.DXTypedStyleDescriptionAttribute(typeof(DiagramItem), "Weight")]
        public MarkupExtension Weight_Source {
            get {return GetSource_(DiagramItem.WeightProperty);}
            set {SetSource(DiagramItem.WeightProperty, value);}
        }
        #endregion //Properties
        
    }
}
