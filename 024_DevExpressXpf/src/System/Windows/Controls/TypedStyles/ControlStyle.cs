/*
 * Exposes the dependency properties and two routed events of Control as strongly typed members of
 * a style object, so that setters can be written as ordinary C# property assignments or object
 * initializers. Each property comes in a pair. The plain member forwards to the inherited
 * GetValue<T> and SetValue with a Control dependency property. Its _Source twin forwards to
 * GetSource_ and SetSource with the same property and carries a MarkupExtension instead of a
 * literal value. The two events pass subscribe and unsubscribe to the inherited AddHandler and
 * RemoveHandler with the matching Control routed event, and the class declares no fields of its
 * own.
 */
namespace System.Windows.Controls.TypedStyles
{
    using System;
    using System.Windows;
    using System.Windows.Input;
    using System.Windows.Markup;
    using System.Windows.Media;
    using System.Windows.TypedStyles;
    
    /// <summary>
    /// Derives from FrameworkElementStyle, so it keeps every member that base exposes and adds only
    /// those declared on Control; a style type for a class further down the hierarchy can derive
    /// from this one the same way.
    /// </summary>
    public class ControlStyle : FrameworkElementStyle
    {
        /// <summary>
        /// Overrides the base hook with Control, the same type passed as the second argument in
        /// each GetValue&lt;T&gt; call in this class, so the target type and the owner type used
        /// for reads agree.
        /// </summary>
        protected override Type GetTargetType()
        {
            return typeof(Control);
        }

        /// <summary>
        /// Reading goes through GetValue&lt;T&gt;, which receives both the dependency property and
        /// typeof(Control) and returns a Brush; writing hands value straight to SetValue keyed by
        /// Control.BackgroundProperty. A null brush is passed on unchanged, because no check stands
        /// between the setter and SetValue.
        /// </summary>
        [System.ComponentModel.Category("Appearance"), System.ComponentModel.Description("Gets or sets a brush that describes the background of a control. ")]
        public System.Windows.Media.Brush Background { get { return GetValue<System.Windows.Media.Brush>(Control.BackgroundProperty, typeof(Control)); } set { SetValue(Control.BackgroundProperty, value); } }

        /// <summary>
        /// Shares Control.BackgroundProperty with Background, so a binding or resource reference
        /// set here and a brush set above address one property of the style; this class makes no
        /// choice between the two and leaves that to GetSource_ and SetSource.
        /// </summary>
        [System.ComponentModel.Category("Appearance"), System.ComponentModel.Description("Gets or sets a brush that describes the background of a control. ")]
        public System.Windows.Markup.MarkupExtension Background_Source { get { return GetSource_(Control.BackgroundProperty); } set { SetSource(Control.BackgroundProperty, value); } }

        [System.ComponentModel.Category("Appearance"), System.ComponentModel.Description("Gets or sets a brush that describes the border background of a control. ")]
        public System.Windows.Media.Brush BorderBrush { get { return GetValue<System.Windows.Media.Brush>(Control.BorderBrushProperty, typeof(Control)); } set { SetValue(Control.BorderBrushProperty, value); } }

        [System.ComponentModel.Category("Appearance"), System.ComponentModel.Description("Gets or sets a brush that describes the border background of a control. ")]
        public System.Windows.Markup.MarkupExtension BorderBrush_Source { get { return GetSource_(Control.BorderBrushProperty); } set { SetSource(Control.BorderBrushProperty, value); } }

        /// <summary>
        /// Thickness is a struct, so the getter hands back a copy; to change one side, read the
        /// value, edit the copy and assign the whole Thickness back through the setter, or the
        /// style keeps its old value.
        /// </summary>
        [System.ComponentModel.Category("Appearance"), System.ComponentModel.Description("Gets or sets the border thickness of a control.  ")]
        public System.Windows.Thickness BorderThickness { get { return GetValue<System.Windows.Thickness>(Control.BorderThicknessProperty, typeof(Control)); } set { SetValue(Control.BorderThicknessProperty, value); } }

        [System.ComponentModel.Category("Appearance"), System.ComponentModel.Description("Gets or sets the border thickness of a control.  ")]
        public System.Windows.Markup.MarkupExtension BorderThickness_Source { get { return GetSource_(Control.BorderThicknessProperty); } set { SetSource(Control.BorderThicknessProperty, value); } }

        [System.ComponentModel.Category("Appearance"), System.ComponentModel.Description("Gets or sets the font family of the control.   ")]
        public System.Windows.Media.FontFamily FontFamily { get { return GetValue<System.Windows.Media.FontFamily>(Control.FontFamilyProperty, typeof(Control)); } set { SetValue(Control.FontFamilyProperty, value); } }

        [System.ComponentModel.Category("Appearance"), System.ComponentModel.Description("Gets or sets the font family of the control.   ")]
        public System.Windows.Markup.MarkupExtension FontFamily_Source { get { return GetSource_(Control.FontFamilyProperty); } set { SetSource(Control.FontFamilyProperty, value); } }

        /// <summary>
        /// FontSize is a double with no range check in the setter, so zero, negative or NaN sizes
        /// reach SetValue exactly as given.
        /// </summary>
        [System.ComponentModel.Category("Appearance"), System.ComponentModel.Description("Gets or sets the font size.   ")]
        public double FontSize { get { return GetValue<double>(Control.FontSizeProperty, typeof(Control)); } set { SetValue(Control.FontSizeProperty, value); } }

        [System.ComponentModel.Category("Appearance"), System.ComponentModel.Description("Gets or sets the font size.   ")]
        public System.Windows.Markup.MarkupExtension FontSize_Source { get { return GetSource_(Control.FontSizeProperty); } set { SetSource(Control.FontSizeProperty, value); } }

        /// <summary>
        /// FontStretch is a struct like Thickness, so the same read, edit and assign-back pattern
        /// applies when deriving a new value from the current one.
        /// </summary>
        [System.ComponentModel.Category("Appearance"), System.ComponentModel.Description("Gets or sets the degree to which a font is condensed or expanded on the screen.   ")]
        public System.Windows.FontStretch FontStretch { get { return GetValue<System.Windows.FontStretch>(Control.FontStretchProperty, typeof(Control)); } set { SetValue(Control.FontStretchProperty, value); } }

        [System.ComponentModel.Category("Appearance"), System.ComponentModel.Description("Gets or sets the degree to which a font is condensed or expanded on the screen.   ")]
        public System.Windows.Markup.MarkupExtension FontStretch_Source { get { return GetSource_(Control.FontStretchProperty); } set { SetSource(Control.FontStretchProperty, value); } }

        [System.ComponentModel.Category("Appearance"), System.ComponentModel.Description("Gets or sets the font style.   ")]
        public System.Windows.FontStyle FontStyle { get { return GetValue<System.Windows.FontStyle>(Control.FontStyleProperty, typeof(Control)); } set { SetValue(Control.FontStyleProperty, value); } }

        [System.ComponentModel.Category("Appearance"), System.ComponentModel.Description("Gets or sets the font style.   ")]
        public System.Windows.Markup.MarkupExtension FontStyle_Source { get { return GetSource_(Control.FontStyleProperty); } set { SetSource(Control.FontStyleProperty, value); } }

        [System.ComponentModel.Category("Appearance"), System.ComponentModel.Description("Gets or sets the weight or thickness of the specified font.   ")]
        public System.Windows.FontWeight FontWeight { get { return GetValue<System.Windows.FontWeight>(Control.FontWeightProperty, typeof(Control)); } set { SetValue(Control.FontWeightProperty, value); } }

        [System.ComponentModel.Category("Appearance"), System.ComponentModel.Description("Gets or sets the weight or thickness of the specified font.   ")]
        public System.Windows.Markup.MarkupExtension FontWeight_Source { get { return GetSource_(Control.FontWeightProperty); } set { SetSource(Control.FontWeightProperty, value); } }

        /// <summary>
        /// Foreground follows the Background pattern on Control.ForegroundProperty; a null value is
        /// forwarded to SetValue unchanged.
        /// </summary>
        [System.ComponentModel.Category("Appearance"), System.ComponentModel.Description("Gets or sets a brush that describes the foreground color.    ")]
        public System.Windows.Media.Brush Foreground { get { return GetValue<System.Windows.Media.Brush>(Control.ForegroundProperty, typeof(Control)); } set { SetValue(Control.ForegroundProperty, value); } }

        [System.ComponentModel.Category("Appearance"), System.ComponentModel.Description("Gets or sets a brush that describes the foreground color.    ")]
        public System.Windows.Markup.MarkupExtension Foreground_Source { get { return GetSource_(Control.ForegroundProperty); } set { SetSource(Control.ForegroundProperty, value); } }

        /// <summary>
        /// HorizontalAlignment is an enum, so any integer cast to it passes through the setter
        /// unchecked.
        /// </summary>
        [System.ComponentModel.Category("Layout"), System.ComponentModel.Description("Gets or sets the horizontal alignment of the control's content.    ")]
        public System.Windows.HorizontalAlignment HorizontalContentAlignment { get { return GetValue<System.Windows.HorizontalAlignment>(Control.HorizontalContentAlignmentProperty, typeof(Control)); } set { SetValue(Control.HorizontalContentAlignmentProperty, value); } }

        [System.ComponentModel.Category("Layout"), System.ComponentModel.Description("Gets or sets the horizontal alignment of the control's content.    ")]
        public System.Windows.Markup.MarkupExtension HorizontalContentAlignment_Source { get { return GetSource_(Control.HorizontalContentAlignmentProperty); } set { SetSource(Control.HorizontalContentAlignmentProperty, value); } }

        /// <summary>
        /// IsTabStop and TabIndex, below, work together in keyboard focus order: with IsTabStop
        /// false the control is skipped by Tab navigation whatever its TabIndex.
        /// </summary>
        [System.ComponentModel.Category("Behavior"), System.ComponentModel.Description("Gets or sets a value that indicates whether a control is included in tab navigation.   ")]
        public bool IsTabStop { get { return GetValue<bool>(Control.IsTabStopProperty, typeof(Control)); } set { SetValue(Control.IsTabStopProperty, value); } }

        [System.ComponentModel.Category("Behavior"), System.ComponentModel.Description("Gets or sets a value that indicates whether a control is included in tab navigation.   ")]
        public System.Windows.Markup.MarkupExtension IsTabStop_Source { get { return GetSource_(Control.IsTabStopProperty); } set { SetSource(Control.IsTabStopProperty, value); } }

        [System.ComponentModel.Category("Layout"), System.ComponentModel.Description("Gets or sets the padding inside a control.   ")]
        public System.Windows.Thickness Padding { get { return GetValue<System.Windows.Thickness>(Control.PaddingProperty, typeof(Control)); } set { SetValue(Control.PaddingProperty, value); } }

        [System.ComponentModel.Category("Layout"), System.ComponentModel.Description("Gets or sets the padding inside a control.   ")]
        public System.Windows.Markup.MarkupExtension Padding_Source { get { return GetSource_(Control.PaddingProperty); } set { SetSource(Control.PaddingProperty, value); } }

        /// <summary>
        /// TabIndex is an int with no bounds check here; lower values are visited first when the
        /// user presses Tab, and equal values are allowed.
        /// </summary>
        [System.ComponentModel.Category("Behavior"), System.ComponentModel.Description("Gets or sets a value that determines the order in which elements receive focus when the user navigates through controls by using the TAB key.   ")]
        public int TabIndex { get { return GetValue<int>(Control.TabIndexProperty, typeof(Control)); } set { SetValue(Control.TabIndexProperty, value); } }

        [System.ComponentModel.Category("Behavior"), System.ComponentModel.Description("Gets or sets a value that determines the order in which elements receive focus when the user navigates through controls by using the TAB key.   ")]
        public System.Windows.Markup.MarkupExtension TabIndex_Source { get { return GetSource_(Control.TabIndexProperty); } set { SetSource(Control.TabIndexProperty, value); } }

        /// <summary>
        /// Unlike most properties in this class, Template carries only a Description attribute and
        /// no Category, so a property grid places it in its default group.
        /// </summary>
        [System.ComponentModel.Description("Gets or sets a control template.   ")]
        public System.Windows.Controls.ControlTemplate Template { get { return GetValue<System.Windows.Controls.ControlTemplate>(Control.TemplateProperty, typeof(Control)); } set { SetValue(Control.TemplateProperty, value); } }

        /// <summary>
        /// Pairs with Template on Control.TemplateProperty; a StaticResource or DynamicResource
        /// extension fits here because both derive from MarkupExtension, which is what SetSource
        /// receives.
        /// </summary>
        [System.ComponentModel.Description("Gets or sets a control template.   ")]
        public System.Windows.Markup.MarkupExtension Template_Source { get { return GetSource_(Control.TemplateProperty); } set { SetSource(Control.TemplateProperty, value); } }

        /// <summary>
        /// VerticalAlignment is an enum, handled like HorizontalContentAlignment: any cast integer
        /// reaches SetValue unchecked.
        /// </summary>
        [System.ComponentModel.Category("Layout"), System.ComponentModel.Description("Gets or sets the vertical alignment of the control's content.    ")]
        public System.Windows.VerticalAlignment VerticalContentAlignment { get { return GetValue<System.Windows.VerticalAlignment>(Control.VerticalContentAlignmentProperty, typeof(Control)); } set { SetValue(Control.VerticalContentAlignmentProperty, value); } }

        [System.ComponentModel.Category("Layout"), System.ComponentModel.Description("Gets or sets the vertical alignment of the control's content.    ")]
        public System.Windows.Markup.MarkupExtension VerticalContentAlignment_Source { get { return GetSource_(Control.VerticalContentAlignmentProperty); } set { SetSource(Control.VerticalContentAlignmentProperty, value); } }

        /// <summary>
        /// The event holds no delegate field; add and remove forward the handler with
        /// Control.MouseDoubleClickEvent to the inherited AddHandler and RemoveHandler. Removing a
        /// handler that was never added is passed to RemoveHandler as is.
        /// </summary>
        [System.ComponentModel.Description("Occurs when a mouse button is clicked two or more times. ")]
        public event System.Windows.Input.MouseButtonEventHandler MouseDoubleClick { add{ AddHandler(Control.MouseDoubleClickEvent, value); } remove { RemoveHandler(Control.MouseDoubleClickEvent, value); } }

        /// <summary>
        /// Preview twin of MouseDoubleClick, routed as a tunneling event; it uses the same
        /// AddHandler and RemoveHandler pair keyed by Control.PreviewMouseDoubleClickEvent, so
        /// subscribing to one event does not subscribe to the other.
        /// </summary>
        [System.ComponentModel.Description("Occurs when a user clicks the mouse button two or more times. ")]
        public event System.Windows.Input.MouseButtonEventHandler PreviewMouseDoubleClick { add{ AddHandler(Control.PreviewMouseDoubleClickEvent, value); } remove { RemoveHandler(Control.PreviewMouseDoubleClickEvent, value); } }
    }
}
