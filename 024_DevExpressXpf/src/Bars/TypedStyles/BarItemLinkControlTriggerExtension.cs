/*
 * Supplies the typed trigger counterpart of BarItemLinkControlStyle, built on
 * BarItemLinkControlBaseTriggerExtension. It repeats the style's seven property wrappers, then
 * adds a large group of Actual-prefixed properties plus state and display flags that the style
 * does not offer. Each member is a thin accessor: the getter calls the inherited GetValue with a
 * BarItemLinkControl dependency property and that type as owner, and the setter calls SetValue, so
 * the class keeps no fields. There are no _Source companions, no events and no GetTargetType
 * override. Five members carry Browsable(false), which hides them from designer property grids but
 * not from XAML or code.
 */
namespace DevExpress.Xpf.Bars.TypedStyles {
    using System;
    using System.Windows;
    using System.Windows.Automation;
    using System.Windows.Controls;
    using System.Windows.Controls.Primitives;
    using System.Windows.Media;
    using DevExpress.Utils;
    using DevExpress.Xpf.Bars;
    using DevExpress.Xpf.LayoutControl;
    using System.Windows.Media.Animation;
    using DevExpress.Xpf.Core;
    using DevExpress.Xpf.Core.Internal;
    using DevExpress.Xpf.Core.ConditionalFormatting;
    using DevExpress.Xpf.TypedStyles;

    
    /// <summary>Provides a typed trigger for the <see cref="BarItemLinkControl"/> class.</summary>
    public class BarItemLinkControlTriggerExtension : BarItemLinkControlBaseTriggerExtension {
        /// <summary>
        /// First of the seven wrappers that mirror BarItemLinkControlStyle. Names and types match
        /// that class, but there is no MarkupExtension variant.
        /// </summary>
        [DXTypedStyleDescription(typeof(DevExpress.Xpf.Bars.BarItemLinkControl), "ActualGlyphSize")]
        public Size ActualGlyphSize {
            get { return GetValue<Size>(BarItemLinkControl.ActualGlyphSizeProperty, typeof(DevExpress.Xpf.Bars.BarItemLinkControl)); }
            set { SetValue(BarItemLinkControl.ActualGlyphSizeProperty, value); }
        }

        /// <summary>
        /// Content is object, so null and arbitrary objects pass through this wrapper unchanged.
        /// </summary>
        [DXTypedStyleDescription(typeof(DevExpress.Xpf.Bars.BarItemLinkControl), "Content")]
        public object Content {
            get { return GetValue<object>(BarItemLinkControl.ContentProperty, typeof(DevExpress.Xpf.Bars.BarItemLinkControl)); }
            set { SetValue(BarItemLinkControl.ContentProperty, value); }
        }

        /// <summary>
        /// Glyph and ActualGlyph, further down, are separate dependency properties; a trigger on
        /// one does not read the other.
        /// </summary>
        [DXTypedStyleDescription(typeof(DevExpress.Xpf.Bars.BarItemLinkControl), "Glyph")]
        public System.Windows.Media.ImageSource Glyph {
            get { return GetValue<System.Windows.Media.ImageSource>(BarItemLinkControl.GlyphProperty, typeof(DevExpress.Xpf.Bars.BarItemLinkControl)); }
            set { SetValue(BarItemLinkControl.GlyphProperty, value); }
        }

        /// <summary>
        /// IsPressed is a plain bool here, whereas in the style it also has an IsPressed_Source
        /// companion.
        /// </summary>
        [DXTypedStyleDescription(typeof(DevExpress.Xpf.Bars.BarItemLinkControl), "IsPressed")]
        public bool IsPressed {
            get { return GetValue<bool>(BarItemLinkControl.IsPressedProperty, typeof(DevExpress.Xpf.Bars.BarItemLinkControl)); }
            set { SetValue(BarItemLinkControl.IsPressedProperty, value); }
        }

        /// <summary>
        /// Orientation is the WPF enum, so only Horizontal or Vertical can be named.
        /// </summary>
        [DXTypedStyleDescription(typeof(DevExpress.Xpf.Bars.BarItemLinkControl), "Orientation")]
        public System.Windows.Controls.Orientation Orientation {
            get { return GetValue<System.Windows.Controls.Orientation>(BarItemLinkControl.OrientationProperty, typeof(DevExpress.Xpf.Bars.BarItemLinkControl)); }
            set { SetValue(BarItemLinkControl.OrientationProperty, value); }
        }

        /// <summary>
        /// A plain bool kept apart from Orientation; nothing here links the two.
        /// </summary>
        [DXTypedStyleDescription(typeof(DevExpress.Xpf.Bars.BarItemLinkControl), "RotateWhenVertical")]
        public bool RotateWhenVertical {
            get { return GetValue<bool>(BarItemLinkControl.RotateWhenVerticalProperty, typeof(DevExpress.Xpf.Bars.BarItemLinkControl)); }
            set { SetValue(BarItemLinkControl.RotateWhenVerticalProperty, value); }
        }

        /// <summary>
        /// Typed bool?, so null is a third distinct value. This closes the set shared with the
        /// style, and every member after it is offered only by this trigger class.
        /// </summary>
        [DXTypedStyleDescription(typeof(DevExpress.Xpf.Bars.BarItemLinkControl), "ShowGlyphInPopupMenu")]
        public System.Nullable<bool> ShowGlyphInPopupMenu {
            get { return GetValue<System.Nullable<bool>>(BarItemLinkControl.ShowGlyphInPopupMenuProperty, typeof(DevExpress.Xpf.Bars.BarItemLinkControl)); }
            set { SetValue(BarItemLinkControl.ShowGlyphInPopupMenuProperty, value); }
        }

        /// <summary>
        /// Starts the Actual-prefixed group. Some of these pair by name with a plainer member in
        /// this class, such as ActualGlyph with Glyph, yet each wrapper touches only its own
        /// dependency property.
        /// </summary>
        [DXTypedStyleDescription(typeof(DevExpress.Xpf.Bars.BarItemLinkControl), "ActualAllowGlyphTheming")]
        public bool ActualAllowGlyphTheming {
            get { return GetValue<bool>(BarItemLinkControl.ActualAllowGlyphThemingProperty, typeof(DevExpress.Xpf.Bars.BarItemLinkControl)); }
            set { SetValue(BarItemLinkControl.ActualAllowGlyphThemingProperty, value); }
        }

        /// <summary>
        /// BarItemDisplayMode is an enum from the bars library, and the wrapper passes it through
        /// with no mapping.
        /// </summary>
        [DXTypedStyleDescription(typeof(DevExpress.Xpf.Bars.BarItemLinkControl), "ActualBarItemDisplayMode")]
        public BarItemDisplayMode ActualBarItemDisplayMode {
            get { return GetValue<BarItemDisplayMode>(BarItemLinkControl.ActualBarItemDisplayModeProperty, typeof(DevExpress.Xpf.Bars.BarItemLinkControl)); }
            set { SetValue(BarItemLinkControl.ActualBarItemDisplayModeProperty, value); }
        }

        /// <summary>
        /// Typed object like Content, so null and any object are accepted unchanged.
        /// </summary>
        [DXTypedStyleDescription(typeof(DevExpress.Xpf.Bars.BarItemLinkControl), "ActualContent")]
        public object ActualContent {
            get { return GetValue<object>(BarItemLinkControl.ActualContentProperty, typeof(DevExpress.Xpf.Bars.BarItemLinkControl)); }
            set { SetValue(BarItemLinkControl.ActualContentProperty, value); }
        }

        /// <summary>
        /// Takes a DataTemplate reference. The selector below is a separate property, and the
        /// wrapper does not choose between them.
        /// </summary>
        [DXTypedStyleDescription(typeof(DevExpress.Xpf.Bars.BarItemLinkControl), "ActualContentTemplate")]
        public DataTemplate ActualContentTemplate {
            get { return GetValue<DataTemplate>(BarItemLinkControl.ActualContentTemplateProperty, typeof(DevExpress.Xpf.Bars.BarItemLinkControl)); }
            set { SetValue(BarItemLinkControl.ActualContentTemplateProperty, value); }
        }

        [DXTypedStyleDescription(typeof(DevExpress.Xpf.Bars.BarItemLinkControl), "ActualContentTemplateSelector")]
        public DataTemplateSelector ActualContentTemplateSelector {
            get { return GetValue<DataTemplateSelector>(BarItemLinkControl.ActualContentTemplateSelectorProperty, typeof(DevExpress.Xpf.Bars.BarItemLinkControl)); }
            set { SetValue(BarItemLinkControl.ActualContentTemplateSelectorProperty, value); }
        }

        /// <summary>
        /// ActualDescription is object, not string, so non-text content is accepted here.
        /// </summary>
        [DXTypedStyleDescription(typeof(DevExpress.Xpf.Bars.BarItemLinkControl), "ActualDescription")]
        public object ActualDescription {
            get { return GetValue<object>(BarItemLinkControl.ActualDescriptionProperty, typeof(DevExpress.Xpf.Bars.BarItemLinkControl)); }
            set { SetValue(BarItemLinkControl.ActualDescriptionProperty, value); }
        }

        /// <summary>
        /// An ImageSource reference, with null allowed at this layer, distinct from both Glyph and
        /// ToolTipGlyph.
        /// </summary>
        [DXTypedStyleDescription(typeof(DevExpress.Xpf.Bars.BarItemLinkControl), "ActualGlyph")]
        public System.Windows.Media.ImageSource ActualGlyph {
            get { return GetValue<System.Windows.Media.ImageSource>(BarItemLinkControl.ActualGlyphProperty, typeof(DevExpress.Xpf.Bars.BarItemLinkControl)); }
            set { SetValue(BarItemLinkControl.ActualGlyphProperty, value); }
        }

        /// <summary>
        /// Typed as the WPF Dock enum, so the alignment is one of Left, Top, Right or Bottom.
        /// </summary>
        [DXTypedStyleDescription(typeof(DevExpress.Xpf.Bars.BarItemLinkControl), "ActualGlyphAlignment")]
        public System.Windows.Controls.Dock ActualGlyphAlignment {
            get { return GetValue<System.Windows.Controls.Dock>(BarItemLinkControl.ActualGlyphAlignmentProperty, typeof(DevExpress.Xpf.Bars.BarItemLinkControl)); }
            set { SetValue(BarItemLinkControl.ActualGlyphAlignmentProperty, value); }
        }

        /// <summary>
        /// A DataTemplate for the glyph, separate from ActualContentTemplate above.
        /// </summary>
        [DXTypedStyleDescription(typeof(DevExpress.Xpf.Bars.BarItemLinkControl), "ActualGlyphTemplate")]
        public DataTemplate ActualGlyphTemplate {
            get { return GetValue<DataTemplate>(BarItemLinkControl.ActualGlyphTemplateProperty, typeof(DevExpress.Xpf.Bars.BarItemLinkControl)); }
            set { SetValue(BarItemLinkControl.ActualGlyphTemplateProperty, value); }
        }

        [DXTypedStyleDescription(typeof(DevExpress.Xpf.Bars.BarItemLinkControl), "ActualIsArrowEnabled")]
        public bool ActualIsArrowEnabled {
            get { return GetValue<bool>(BarItemLinkControl.ActualIsArrowEnabledProperty, typeof(DevExpress.Xpf.Bars.BarItemLinkControl)); }
            set { SetValue(BarItemLinkControl.ActualIsArrowEnabledProperty, value); }
        }

        /// <summary>
        /// bool?, like IsChecked on the check item wrappers, so null is a value distinct from
        /// false.
        /// </summary>
        [DXTypedStyleDescription(typeof(DevExpress.Xpf.Bars.BarItemLinkControl), "ActualIsChecked")]
        public System.Nullable<bool> ActualIsChecked {
            get { return GetValue<System.Nullable<bool>>(BarItemLinkControl.ActualIsCheckedProperty, typeof(DevExpress.Xpf.Bars.BarItemLinkControl)); }
            set { SetValue(BarItemLinkControl.ActualIsCheckedProperty, value); }
        }

        /// <summary>
        /// ActualIsContentEnabled is separate from ActualShowContent below, and each wrapper writes
        /// only its own property.
        /// </summary>
        [DXTypedStyleDescription(typeof(DevExpress.Xpf.Bars.BarItemLinkControl), "ActualIsContentEnabled")]
        public bool ActualIsContentEnabled {
            get { return GetValue<bool>(BarItemLinkControl.ActualIsContentEnabledProperty, typeof(DevExpress.Xpf.Bars.BarItemLinkControl)); }
            set { SetValue(BarItemLinkControl.ActualIsContentEnabledProperty, value); }
        }

        /// <summary>
        /// Like the other Actual flags, a plain bool passed straight to SetValue.
        /// </summary>
        [DXTypedStyleDescription(typeof(DevExpress.Xpf.Bars.BarItemLinkControl), "ActualIsHoverEnabled")]
        public bool ActualIsHoverEnabled {
            get { return GetValue<bool>(BarItemLinkControl.ActualIsHoverEnabledProperty, typeof(DevExpress.Xpf.Bars.BarItemLinkControl)); }
            set { SetValue(BarItemLinkControl.ActualIsHoverEnabledProperty, value); }
        }

        /// <summary>
        /// Typed string. The wrapper neither trims nor validates it, and null passes through.
        /// </summary>
        [DXTypedStyleDescription(typeof(DevExpress.Xpf.Bars.BarItemLinkControl), "ActualKeyGestureText")]
        public string ActualKeyGestureText {
            get { return GetValue<string>(BarItemLinkControl.ActualKeyGestureTextProperty, typeof(DevExpress.Xpf.Bars.BarItemLinkControl)); }
            set { SetValue(BarItemLinkControl.ActualKeyGestureTextProperty, value); }
        }

        /// <summary>
        /// A plain int with no range check in this wrapper, so negative values reach SetValue.
        /// </summary>
        [DXTypedStyleDescription(typeof(DevExpress.Xpf.Bars.BarItemLinkControl), "ActualSectorIndex")]
        public int ActualSectorIndex {
            get { return GetValue<int>(BarItemLinkControl.ActualSectorIndexProperty, typeof(DevExpress.Xpf.Bars.BarItemLinkControl)); }
            set { SetValue(BarItemLinkControl.ActualSectorIndexProperty, value); }
        }

        /// <summary>
        /// ActualShowArrow pairs by name with ActualIsArrowEnabled above but is its own dependency
        /// property; setting one leaves the other alone.
        /// </summary>
        [DXTypedStyleDescription(typeof(DevExpress.Xpf.Bars.BarItemLinkControl), "ActualShowArrow")]
        public bool ActualShowArrow {
            get { return GetValue<bool>(BarItemLinkControl.ActualShowArrowProperty, typeof(DevExpress.Xpf.Bars.BarItemLinkControl)); }
            set { SetValue(BarItemLinkControl.ActualShowArrowProperty, value); }
        }

        /// <summary>
        /// ActualShowContent is a bool separate from Content and ActualContent, and setting it
        /// changes neither.
        /// </summary>
        [DXTypedStyleDescription(typeof(DevExpress.Xpf.Bars.BarItemLinkControl), "ActualShowContent")]
        public bool ActualShowContent {
            get { return GetValue<bool>(BarItemLinkControl.ActualShowContentProperty, typeof(DevExpress.Xpf.Bars.BarItemLinkControl)); }
            set { SetValue(BarItemLinkControl.ActualShowContentProperty, value); }
        }

        [DXTypedStyleDescription(typeof(DevExpress.Xpf.Bars.BarItemLinkControl), "ActualShowDescription")]
        public bool ActualShowDescription {
            get { return GetValue<bool>(BarItemLinkControl.ActualShowDescriptionProperty, typeof(DevExpress.Xpf.Bars.BarItemLinkControl)); }
            set { SetValue(BarItemLinkControl.ActualShowDescriptionProperty, value); }
        }

        /// <summary>
        /// ActualShowGlyph is a bool separate from HasGlyph below, and neither wrapper derives one
        /// from the other.
        /// </summary>
        [DXTypedStyleDescription(typeof(DevExpress.Xpf.Bars.BarItemLinkControl), "ActualShowGlyph")]
        public bool ActualShowGlyph {
            get { return GetValue<bool>(BarItemLinkControl.ActualShowGlyphProperty, typeof(DevExpress.Xpf.Bars.BarItemLinkControl)); }
            set { SetValue(BarItemLinkControl.ActualShowGlyphProperty, value); }
        }

        /// <summary>
        /// Browsable(false) hides HasGlyph from designer property grids only; it stays settable
        /// from XAML and code.
        /// </summary>
        [System.ComponentModel.Browsable(false)] 
        [DXTypedStyleDescription(typeof(DevExpress.Xpf.Bars.BarItemLinkControl), "HasGlyph")]
        public bool HasGlyph {
            get { return GetValue<bool>(BarItemLinkControl.HasGlyphProperty, typeof(DevExpress.Xpf.Bars.BarItemLinkControl)); }
            set { SetValue(BarItemLinkControl.HasGlyphProperty, value); }
        }

        /// <summary>
        /// IsHighlighted stays visible in designers, unlike HasGlyph and IsOnBar around it.
        /// </summary>
        [DXTypedStyleDescription(typeof(DevExpress.Xpf.Bars.BarItemLinkControl), "IsHighlighted")]
        public bool IsHighlighted {
            get { return GetValue<bool>(BarItemLinkControl.IsHighlightedProperty, typeof(DevExpress.Xpf.Bars.BarItemLinkControl)); }
            set { SetValue(BarItemLinkControl.IsHighlightedProperty, value); }
        }

        /// <summary>
        /// Hidden from designers like HasGlyph, yet still a public read-write wrapper.
        /// </summary>
        [System.ComponentModel.Browsable(false)] 
        [DXTypedStyleDescription(typeof(DevExpress.Xpf.Bars.BarItemLinkControl), "IsOnBar")]
        public bool IsOnBar {
            get { return GetValue<bool>(BarItemLinkControl.IsOnBarProperty, typeof(DevExpress.Xpf.Bars.BarItemLinkControl)); }
            set { SetValue(BarItemLinkControl.IsOnBarProperty, value); }
        }

        /// <summary>
        /// A plain bool; nothing here ties it to ActualBarItemDisplayMode or Orientation.
        /// </summary>
        [DXTypedStyleDescription(typeof(DevExpress.Xpf.Bars.BarItemLinkControl), "IsRibbonStyleLarge")]
        public bool IsRibbonStyleLarge {
            get { return GetValue<bool>(BarItemLinkControl.IsRibbonStyleLargeProperty, typeof(DevExpress.Xpf.Bars.BarItemLinkControl)); }
            set { SetValue(BarItemLinkControl.IsRibbonStyleLargeProperty, value); }
        }

        /// <summary>
        /// The three border flags in this class are all hidden from designers by Browsable(false),
        /// and each wraps its own dependency property.
        /// </summary>
        [System.ComponentModel.Browsable(false)] 
        [DXTypedStyleDescription(typeof(DevExpress.Xpf.Bars.BarItemLinkControl), "ShowCustomizationBorder")]
        public bool ShowCustomizationBorder {
            get { return GetValue<bool>(BarItemLinkControl.ShowCustomizationBorderProperty, typeof(DevExpress.Xpf.Bars.BarItemLinkControl)); }
            set { SetValue(BarItemLinkControl.ShowCustomizationBorderProperty, value); }
        }

        /// <summary>
        /// ShowDescription sits beside ActualShowDescription. Both are exposed, and each wrapper
        /// touches only its own property.
        /// </summary>
        [DXTypedStyleDescription(typeof(DevExpress.Xpf.Bars.BarItemLinkControl), "ShowDescription")]
        public bool ShowDescription {
            get { return GetValue<bool>(BarItemLinkControl.ShowDescriptionProperty, typeof(DevExpress.Xpf.Bars.BarItemLinkControl)); }
            set { SetValue(BarItemLinkControl.ShowDescriptionProperty, value); }
        }

        [System.ComponentModel.Browsable(false)] 
        [DXTypedStyleDescription(typeof(DevExpress.Xpf.Bars.BarItemLinkControl), "ShowHotBorder")]
        public bool ShowHotBorder {
            get { return GetValue<bool>(BarItemLinkControl.ShowHotBorderProperty, typeof(DevExpress.Xpf.Bars.BarItemLinkControl)); }
            set { SetValue(BarItemLinkControl.ShowHotBorderProperty, value); }
        }

        /// <summary>
        /// ShowKeyGesture is a bool, while the key gesture text itself is the separate
        /// ActualKeyGestureText string property.
        /// </summary>
        [DXTypedStyleDescription(typeof(DevExpress.Xpf.Bars.BarItemLinkControl), "ShowKeyGesture")]
        public bool ShowKeyGesture {
            get { return GetValue<bool>(BarItemLinkControl.ShowKeyGestureProperty, typeof(DevExpress.Xpf.Bars.BarItemLinkControl)); }
            set { SetValue(BarItemLinkControl.ShowKeyGestureProperty, value); }
        }

        [System.ComponentModel.Browsable(false)] 
        [DXTypedStyleDescription(typeof(DevExpress.Xpf.Bars.BarItemLinkControl), "ShowPressedBorder")]
        public bool ShowPressedBorder {
            get { return GetValue<bool>(BarItemLinkControl.ShowPressedBorderProperty, typeof(DevExpress.Xpf.Bars.BarItemLinkControl)); }
            set { SetValue(BarItemLinkControl.ShowPressedBorderProperty, value); }
        }

        /// <summary>
        /// The last wrapper. ToolTipGlyph is its own ImageSource property, separate from Glyph and
        /// ActualGlyph, and null is accepted.
        /// </summary>
        [DXTypedStyleDescription(typeof(DevExpress.Xpf.Bars.BarItemLinkControl), "ToolTipGlyph")]
        public System.Windows.Media.ImageSource ToolTipGlyph {
            get { return GetValue<System.Windows.Media.ImageSource>(BarItemLinkControl.ToolTipGlyphProperty, typeof(DevExpress.Xpf.Bars.BarItemLinkControl)); }
            set { SetValue(BarItemLinkControl.ToolTipGlyphProperty, value); }
        }
    }
}
