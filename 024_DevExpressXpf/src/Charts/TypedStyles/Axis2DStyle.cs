/*
 * Exposes the dependency properties of Axis2D as strongly typed members of a style object, so a
 * style for this axis type can be written with compile-checked property names instead of setters
 * keyed by a property. Each Axis2D property appears as a pair. The typed member's getter calls
 * GetValue with the Axis2D property key and typeof(Axis2D), and its setter calls SetValue. The
 * member with the _Source suffix reads through GetSource_ and writes through SetSource with a
 * MarkupExtension for the same key. The class declares no fields, so all state sits behind these
 * inherited accessors, and GetTargetType names Axis2D as the type the keys belong to.
 */
namespace DevExpress.Xpf.Charts.TypedStyles {
    using System;
    using System.Collections;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Markup;
    using System.Windows.Media;
    using DevExpress.Xpf.TypedStyles;

    /// <summary>
    /// Derives from AxisStyle and adds only members keyed by Axis2D properties. Every pair follows
    /// one template, so a new Axis2D property is added by copying a pair and changing the key, the
    /// value type and the description name together. The compiler does not check the generic
    /// argument of GetValue against the type of the dependency property, so a mismatch there goes
    /// unnoticed at build time.
    /// </summary>
    public class Axis2DStyle : AxisStyle {
        /// <summary>
        /// Returns Axis2D, the same type that every getter in the class passes as the second
        /// argument to GetValue. If the target type changes, those arguments have to change with
        /// it, or the declared target and the type used for lookups would disagree.
        /// </summary>
        protected override Type GetTargetType() { return typeof(Axis2D); }

        /// <summary>
        /// Value half of the Alignment pair. The getter asks the base for the value under
        /// Axis2D.AlignmentProperty as an AxisAlignment, and the setter hands the enum value to
        /// SetValue under that key. Category only groups the member in a designer's property grid
        /// and has no effect at run time.
        /// </summary>
        [DXTypedStyleDescription(typeof(Axis2D), "Alignment")]
        [System.ComponentModel.Category("Layout")]
        public AxisAlignment Alignment { get { return GetValue<AxisAlignment>(Axis2D.AlignmentProperty, typeof(Axis2D)); } set { SetValue(Axis2D.AlignmentProperty, value); } }

        /// <summary>
        /// Source half of the Alignment pair. It accepts a MarkupExtension, such as a Binding or a
        /// resource reference written in XAML, instead of a literal AxisAlignment. Both halves pass
        /// Axis2D.AlignmentProperty, so a style that sets both gives two inputs for one property;
        /// how they combine is left to SetValue and SetSource.
        /// </summary>
        [DXTypedStyleDescription(typeof(Axis2D), "Alignment")]
        [System.ComponentModel.Category("Layout")]
        public MarkupExtension Alignment_Source { get { return GetSource_(Axis2D.AlignmentProperty); } set { SetSource(Axis2D.AlignmentProperty, value); } }

        /// <summary>
        /// AutoScaleBreaks is a reference type, so the getter may return null and the setter passes
        /// null through. The property has the same name as its type, which C# allows. In a type
        /// position, such as the generic argument of GetValue, the name resolves to the type rather
        /// than to this property.
        /// </summary>
        [DXTypedStyleDescription(typeof(Axis2D), "AutoScaleBreaks")]
        [System.ComponentModel.Category("Elements")]
        public AutoScaleBreaks AutoScaleBreaks { get { return GetValue<AutoScaleBreaks>(Axis2D.AutoScaleBreaksProperty, typeof(Axis2D)); } set { SetValue(Axis2D.AutoScaleBreaksProperty, value); } }

        /// <summary>
        /// Lets AutoScaleBreaks come from a markup extension under the same key as the typed member
        /// above. It sits in the Elements category, like the collection and template pairs further
        /// down.
        /// </summary>
        [DXTypedStyleDescription(typeof(Axis2D), "AutoScaleBreaks")]
        [System.ComponentModel.Category("Elements")]
        public MarkupExtension AutoScaleBreaks_Source { get { return GetSource_(Axis2D.AutoScaleBreaksProperty); } set { SetSource(Axis2D.AutoScaleBreaksProperty, value); } }

        /// <summary>
        /// Brush pair in the Brushes category. Any System.Windows.Media.Brush is accepted, and null
        /// passes straight through to SetValue because Brush is a reference type.
        /// </summary>
        [DXTypedStyleDescription(typeof(Axis2D), "Brush")]
        [System.ComponentModel.Category("Brushes")]
        public Brush Brush { get { return GetValue<Brush>(Axis2D.BrushProperty, typeof(Axis2D)); } set { SetValue(Axis2D.BrushProperty, value); } }

        [DXTypedStyleDescription(typeof(Axis2D), "Brush")]
        [System.ComponentModel.Category("Brushes")]
        public MarkupExtension Brush_Source { get { return GetSource_(Axis2D.BrushProperty); } set { SetSource(Axis2D.BrushProperty, value); } }

        /// <summary>
        /// The three ConstantLineBehind pairs follow the ItemsSource, ItemTemplate and
        /// ItemTemplateSelector pattern of WPF items controls: an IEnumerable, a DataTemplate and a
        /// DataTemplateSelector, each under its own key. The value is typed only as IEnumerable, so
        /// any enumerable, including a plain array, compiles here.
        /// </summary>
        [DXTypedStyleDescription(typeof(Axis2D), "ConstantLineBehindItemsSource")]
        [System.ComponentModel.Category("Elements")]
        public IEnumerable ConstantLineBehindItemsSource { get { return GetValue<IEnumerable>(Axis2D.ConstantLineBehindItemsSourceProperty, typeof(Axis2D)); } set { SetValue(Axis2D.ConstantLineBehindItemsSourceProperty, value); } }

        [DXTypedStyleDescription(typeof(Axis2D), "ConstantLineBehindItemsSource")]
        [System.ComponentModel.Category("Elements")]
        public MarkupExtension ConstantLineBehindItemsSource_Source { get { return GetSource_(Axis2D.ConstantLineBehindItemsSourceProperty); } set { SetSource(Axis2D.ConstantLineBehindItemsSourceProperty, value); } }

        /// <summary>
        /// A single DataTemplate for the ConstantLineBehind group. The selector pair two members
        /// down uses a separate key, so a style may set both, and nothing in this class chooses
        /// between them.
        /// </summary>
        [DXTypedStyleDescription(typeof(Axis2D), "ConstantLineBehindItemTemplate")]
        [System.ComponentModel.Category("Elements")]
        public DataTemplate ConstantLineBehindItemTemplate { get { return GetValue<DataTemplate>(Axis2D.ConstantLineBehindItemTemplateProperty, typeof(Axis2D)); } set { SetValue(Axis2D.ConstantLineBehindItemTemplateProperty, value); } }

        [DXTypedStyleDescription(typeof(Axis2D), "ConstantLineBehindItemTemplate")]
        [System.ComponentModel.Category("Elements")]
        public MarkupExtension ConstantLineBehindItemTemplate_Source { get { return GetSource_(Axis2D.ConstantLineBehindItemTemplateProperty); } set { SetSource(Axis2D.ConstantLineBehindItemTemplateProperty, value); } }

        /// <summary>
        /// Selector for the ConstantLineBehind group. It is stored independently of the template
        /// above, and null passes through like any other reference value.
        /// </summary>
        [DXTypedStyleDescription(typeof(Axis2D), "ConstantLineBehindItemTemplateSelector")]
        [System.ComponentModel.Category("Elements")]
        public DataTemplateSelector ConstantLineBehindItemTemplateSelector { get { return GetValue<DataTemplateSelector>(Axis2D.ConstantLineBehindItemTemplateSelectorProperty, typeof(Axis2D)); } set { SetValue(Axis2D.ConstantLineBehindItemTemplateSelectorProperty, value); } }

        [DXTypedStyleDescription(typeof(Axis2D), "ConstantLineBehindItemTemplateSelector")]
        [System.ComponentModel.Category("Elements")]
        public MarkupExtension ConstantLineBehindItemTemplateSelector_Source { get { return GetSource_(Axis2D.ConstantLineBehindItemTemplateSelectorProperty); } set { SetSource(Axis2D.ConstantLineBehindItemTemplateSelectorProperty, value); } }

        /// <summary>
        /// Mirror of the ConstantLineBehind group, built on the ConstantLineInFront keys. The two
        /// groups use distinct dependency properties, so setting a member of one group never passes
        /// through the other group's keys.
        /// </summary>
        [DXTypedStyleDescription(typeof(Axis2D), "ConstantLineInFrontItemsSource")]
        [System.ComponentModel.Category("Elements")]
        public IEnumerable ConstantLineInFrontItemsSource { get { return GetValue<IEnumerable>(Axis2D.ConstantLineInFrontItemsSourceProperty, typeof(Axis2D)); } set { SetValue(Axis2D.ConstantLineInFrontItemsSourceProperty, value); } }

        [DXTypedStyleDescription(typeof(Axis2D), "ConstantLineInFrontItemsSource")]
        [System.ComponentModel.Category("Elements")]
        public MarkupExtension ConstantLineInFrontItemsSource_Source { get { return GetSource_(Axis2D.ConstantLineInFrontItemsSourceProperty); } set { SetSource(Axis2D.ConstantLineInFrontItemsSourceProperty, value); } }

        /// <summary>
        /// Template for the ConstantLineInFront group. It is keyed separately from
        /// ConstantLineBehindItemTemplate, so the same DataTemplate instance can be assigned to
        /// both groups without either member affecting the other.
        /// </summary>
        [DXTypedStyleDescription(typeof(Axis2D), "ConstantLineInFrontItemTemplate")]
        [System.ComponentModel.Category("Elements")]
        public DataTemplate ConstantLineInFrontItemTemplate { get { return GetValue<DataTemplate>(Axis2D.ConstantLineInFrontItemTemplateProperty, typeof(Axis2D)); } set { SetValue(Axis2D.ConstantLineInFrontItemTemplateProperty, value); } }

        [DXTypedStyleDescription(typeof(Axis2D), "ConstantLineInFrontItemTemplate")]
        [System.ComponentModel.Category("Elements")]
        public MarkupExtension ConstantLineInFrontItemTemplate_Source { get { return GetSource_(Axis2D.ConstantLineInFrontItemTemplateProperty); } set { SetSource(Axis2D.ConstantLineInFrontItemTemplateProperty, value); } }

        /// <summary>
        /// Selector for the ConstantLineInFront group, completing the trio of this group with the
        /// same Elements category as the members above.
        /// </summary>
        [DXTypedStyleDescription(typeof(Axis2D), "ConstantLineInFrontItemTemplateSelector")]
        [System.ComponentModel.Category("Elements")]
        public DataTemplateSelector ConstantLineInFrontItemTemplateSelector { get { return GetValue<DataTemplateSelector>(Axis2D.ConstantLineInFrontItemTemplateSelectorProperty, typeof(Axis2D)); } set { SetValue(Axis2D.ConstantLineInFrontItemTemplateSelectorProperty, value); } }

        [DXTypedStyleDescription(typeof(Axis2D), "ConstantLineInFrontItemTemplateSelector")]
        [System.ComponentModel.Category("Elements")]
        public MarkupExtension ConstantLineInFrontItemTemplateSelector_Source { get { return GetSource_(Axis2D.ConstantLineInFrontItemTemplateSelectorProperty); } set { SetSource(Axis2D.ConstantLineInFrontItemTemplateSelectorProperty, value); } }

        /// <summary>
        /// Holds a whole options object rather than a single flag. The obsolete
        /// CrosshairLabelPattern and CrosshairLabelVisibility pairs below remain separate keys, so
        /// a style that sets both this member and one of them supplies values for different
        /// properties.
        /// </summary>
        [DXTypedStyleDescription(typeof(Axis2D), "CrosshairAxisLabelOptions")]
        [System.ComponentModel.Category("Appearance")]
        public CrosshairAxisLabelOptions CrosshairAxisLabelOptions { get { return GetValue<CrosshairAxisLabelOptions>(Axis2D.CrosshairAxisLabelOptionsProperty, typeof(Axis2D)); } set { SetValue(Axis2D.CrosshairAxisLabelOptionsProperty, value); } }

        [DXTypedStyleDescription(typeof(Axis2D), "CrosshairAxisLabelOptions")]
        [System.ComponentModel.Category("Appearance")]
        public MarkupExtension CrosshairAxisLabelOptions_Source { get { return GetSource_(Axis2D.CrosshairAxisLabelOptionsProperty); } set { SetSource(Axis2D.CrosshairAxisLabelOptionsProperty, value); } }

        /// <summary>
        /// Marked Obsolete with the error flag false, so code that uses it compiles with a warning
        /// rather than failing. Browsable(false) hides it from property grids and EditorBrowsable
        /// Never hides it from IntelliSense. It still reads and writes
        /// Axis2D.CrosshairLabelPatternProperty like any other pair, and removing it would break
        /// compiled code that references it.
        /// </summary>
        [Obsolete("The Axis2D.CrosshairLabelPattern property is obsolete now. Use the CrosshairAxisLabelOptions.Pattern property instead.", false)]
        [System.ComponentModel.Browsable(false)]
        [DXTypedStyleDescription(typeof(Axis2D), "CrosshairLabelPattern")]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public string CrosshairLabelPattern { get { return GetValue<string>(Axis2D.CrosshairLabelPatternProperty, typeof(Axis2D)); } set { SetValue(Axis2D.CrosshairLabelPatternProperty, value); } }

        /// <summary>
        /// The source half carries the same four attributes as its value half, so both stay
        /// obsolete and hidden together. Keep the attributes on the two halves matched when editing
        /// either one.
        /// </summary>
        [Obsolete("The Axis2D.CrosshairLabelPattern property is obsolete now. Use the CrosshairAxisLabelOptions.Pattern property instead.", false)]
        [System.ComponentModel.Browsable(false)]
        [DXTypedStyleDescription(typeof(Axis2D), "CrosshairLabelPattern")]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public MarkupExtension CrosshairLabelPattern_Source { get { return GetSource_(Axis2D.CrosshairLabelPatternProperty); } set { SetSource(Axis2D.CrosshairLabelPatternProperty, value); } }

        /// <summary>
        /// DataTemplate in the Appearance category. Unlike the obsolete pattern and visibility
        /// pairs on either side of it, it is neither obsolete nor hidden from designers.
        /// </summary>
        [DXTypedStyleDescription(typeof(Axis2D), "CrosshairLabelTemplate")]
        [System.ComponentModel.Category("Appearance")]
        public DataTemplate CrosshairLabelTemplate { get { return GetValue<DataTemplate>(Axis2D.CrosshairLabelTemplateProperty, typeof(Axis2D)); } set { SetValue(Axis2D.CrosshairLabelTemplateProperty, value); } }

        [DXTypedStyleDescription(typeof(Axis2D), "CrosshairLabelTemplate")]
        [System.ComponentModel.Category("Appearance")]
        public MarkupExtension CrosshairLabelTemplate_Source { get { return GetSource_(Axis2D.CrosshairLabelTemplateProperty); } set { SetSource(Axis2D.CrosshairLabelTemplateProperty, value); } }

        /// <summary>
        /// Typed as bool?, so the style can hold null as a third state besides true and false, and
        /// GetValue is asked for a nullable bool. Like the pattern pair, it is obsolete with a
        /// warning only and is hidden from both property grids and IntelliSense.
        /// </summary>
        [Obsolete("The Axis2D.CrosshairLabelVisibility property is obsolete now. Use the CrosshairAxisLabelOptions.Visibility property instead.", false)]
        [System.ComponentModel.Browsable(false)]
        [DXTypedStyleDescription(typeof(Axis2D), "CrosshairLabelVisibility")]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public bool? CrosshairLabelVisibility { get { return GetValue<bool?>(Axis2D.CrosshairLabelVisibilityProperty, typeof(Axis2D)); } set { SetValue(Axis2D.CrosshairLabelVisibilityProperty, value); } }

        /// <summary>
        /// Source half of the obsolete visibility pair. It carries the same Obsolete, Browsable,
        /// description and EditorBrowsable attributes as the value half.
        /// </summary>
        [Obsolete("The Axis2D.CrosshairLabelVisibility property is obsolete now. Use the CrosshairAxisLabelOptions.Visibility property instead.", false)]
        [System.ComponentModel.Browsable(false)]
        [DXTypedStyleDescription(typeof(Axis2D), "CrosshairLabelVisibility")]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public MarkupExtension CrosshairLabelVisibility_Source { get { return GetSource_(Axis2D.CrosshairLabelVisibilityProperty); } set { SetSource(Axis2D.CrosshairLabelVisibilityProperty, value); } }

        /// <summary>
        /// The CustomLabel group repeats the items-source, template and selector layout under its
        /// own three keys, all in the Elements category.
        /// </summary>
        [DXTypedStyleDescription(typeof(Axis2D), "CustomLabelItemsSource")]
        [System.ComponentModel.Category("Elements")]
        public IEnumerable CustomLabelItemsSource { get { return GetValue<IEnumerable>(Axis2D.CustomLabelItemsSourceProperty, typeof(Axis2D)); } set { SetValue(Axis2D.CustomLabelItemsSourceProperty, value); } }

        [DXTypedStyleDescription(typeof(Axis2D), "CustomLabelItemsSource")]
        [System.ComponentModel.Category("Elements")]
        public MarkupExtension CustomLabelItemsSource_Source { get { return GetSource_(Axis2D.CustomLabelItemsSourceProperty); } set { SetSource(Axis2D.CustomLabelItemsSourceProperty, value); } }

        /// <summary>
        /// Template for the CustomLabel group. It is stored independently of the selector pair that
        /// follows it.
        /// </summary>
        [DXTypedStyleDescription(typeof(Axis2D), "CustomLabelItemTemplate")]
        [System.ComponentModel.Category("Elements")]
        public DataTemplate CustomLabelItemTemplate { get { return GetValue<DataTemplate>(Axis2D.CustomLabelItemTemplateProperty, typeof(Axis2D)); } set { SetValue(Axis2D.CustomLabelItemTemplateProperty, value); } }

        [DXTypedStyleDescription(typeof(Axis2D), "CustomLabelItemTemplate")]
        [System.ComponentModel.Category("Elements")]
        public MarkupExtension CustomLabelItemTemplate_Source { get { return GetSource_(Axis2D.CustomLabelItemTemplateProperty); } set { SetSource(Axis2D.CustomLabelItemTemplateProperty, value); } }

        /// <summary>
        /// Selector for the CustomLabel group, keyed on
        /// Axis2D.CustomLabelItemTemplateSelectorProperty for both halves of the pair.
        /// </summary>
        [DXTypedStyleDescription(typeof(Axis2D), "CustomLabelItemTemplateSelector")]
        [System.ComponentModel.Category("Elements")]
        public DataTemplateSelector CustomLabelItemTemplateSelector { get { return GetValue<DataTemplateSelector>(Axis2D.CustomLabelItemTemplateSelectorProperty, typeof(Axis2D)); } set { SetValue(Axis2D.CustomLabelItemTemplateSelectorProperty, value); } }

        [DXTypedStyleDescription(typeof(Axis2D), "CustomLabelItemTemplateSelector")]
        [System.ComponentModel.Category("Elements")]
        public MarkupExtension CustomLabelItemTemplateSelector_Source { get { return GetSource_(Axis2D.CustomLabelItemTemplateSelectorProperty); } set { SetSource(Axis2D.CustomLabelItemTemplateSelectorProperty, value); } }

        /// <summary>
        /// Enum-typed value, so unlike the reference-typed members it cannot be null through this
        /// getter. The generic argument has to stay AxisLabelVisibilityMode to match the key.
        /// </summary>
        [DXTypedStyleDescription(typeof(Axis2D), "LabelVisibilityMode")]
        [System.ComponentModel.Category("Elements")]
        public AxisLabelVisibilityMode LabelVisibilityMode { get { return GetValue<AxisLabelVisibilityMode>(Axis2D.LabelVisibilityModeProperty, typeof(Axis2D)); } set { SetValue(Axis2D.LabelVisibilityModeProperty, value); } }

        [DXTypedStyleDescription(typeof(Axis2D), "LabelVisibilityMode")]
        [System.ComponentModel.Category("Elements")]
        public MarkupExtension LabelVisibilityMode_Source { get { return GetSource_(Axis2D.LabelVisibilityModeProperty); } set { SetSource(Axis2D.LabelVisibilityModeProperty, value); } }

        /// <summary>
        /// A plain bool, unlike Visible near the end, which is bool?. The typed member can
        /// therefore express only true or false. To supply the value from a binding, the
        /// Reverse_Source member is used instead.
        /// </summary>
        [DXTypedStyleDescription(typeof(Axis2D), "Reverse")]
        [System.ComponentModel.Category("Behavior")]
        public bool Reverse { get { return GetValue<bool>(Axis2D.ReverseProperty, typeof(Axis2D)); } set { SetValue(Axis2D.ReverseProperty, value); } }

        [DXTypedStyleDescription(typeof(Axis2D), "Reverse")]
        [System.ComponentModel.Category("Behavior")]
        public MarkupExtension Reverse_Source { get { return GetSource_(Axis2D.ReverseProperty); } set { SetSource(Axis2D.ReverseProperty, value); } }

        /// <summary>
        /// Hidden from designers and IntelliSense like the obsolete crosshair pairs, but it is not
        /// marked Obsolete and has no Category. Code that uses it therefore compiles without a
        /// warning.
        /// </summary>
        [DXTypedStyleDescription(typeof(Axis2D), "ScaleBreakBrush")]
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public Brush ScaleBreakBrush { get { return GetValue<Brush>(Axis2D.ScaleBreakBrushProperty, typeof(Axis2D)); } set { SetValue(Axis2D.ScaleBreakBrushProperty, value); } }

        [DXTypedStyleDescription(typeof(Axis2D), "ScaleBreakBrush")]
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public MarkupExtension ScaleBreakBrush_Source { get { return GetSource_(Axis2D.ScaleBreakBrushProperty); } set { SetSource(Axis2D.ScaleBreakBrushProperty, value); } }

        /// <summary>
        /// The ScaleBreak group of source, template and selector, followed by ScaleBreakOptions.
        /// These keys differ from those of AutoScaleBreaks and ScaleBreakBrush, so each one is set
        /// on its own and setting one changes none of the others.
        /// </summary>
        [DXTypedStyleDescription(typeof(Axis2D), "ScaleBreakItemsSource")]
        [System.ComponentModel.Category("Elements")]
        public IEnumerable ScaleBreakItemsSource { get { return GetValue<IEnumerable>(Axis2D.ScaleBreakItemsSourceProperty, typeof(Axis2D)); } set { SetValue(Axis2D.ScaleBreakItemsSourceProperty, value); } }

        [DXTypedStyleDescription(typeof(Axis2D), "ScaleBreakItemsSource")]
        [System.ComponentModel.Category("Elements")]
        public MarkupExtension ScaleBreakItemsSource_Source { get { return GetSource_(Axis2D.ScaleBreakItemsSourceProperty); } set { SetSource(Axis2D.ScaleBreakItemsSourceProperty, value); } }

        /// <summary>
        /// Template for the ScaleBreak group. Its source twin takes a MarkupExtension under the
        /// same Axis2D.ScaleBreakItemTemplateProperty key.
        /// </summary>
        [DXTypedStyleDescription(typeof(Axis2D), "ScaleBreakItemTemplate")]
        [System.ComponentModel.Category("Elements")]
        public DataTemplate ScaleBreakItemTemplate { get { return GetValue<DataTemplate>(Axis2D.ScaleBreakItemTemplateProperty, typeof(Axis2D)); } set { SetValue(Axis2D.ScaleBreakItemTemplateProperty, value); } }

        [DXTypedStyleDescription(typeof(Axis2D), "ScaleBreakItemTemplate")]
        [System.ComponentModel.Category("Elements")]
        public MarkupExtension ScaleBreakItemTemplate_Source { get { return GetSource_(Axis2D.ScaleBreakItemTemplateProperty); } set { SetSource(Axis2D.ScaleBreakItemTemplateProperty, value); } }

        /// <summary>
        /// Selector for the ScaleBreak group. Like the other selectors, it may be set alongside the
        /// template, with no precedence decided in this class.
        /// </summary>
        [DXTypedStyleDescription(typeof(Axis2D), "ScaleBreakItemTemplateSelector")]
        [System.ComponentModel.Category("Elements")]
        public DataTemplateSelector ScaleBreakItemTemplateSelector { get { return GetValue<DataTemplateSelector>(Axis2D.ScaleBreakItemTemplateSelectorProperty, typeof(Axis2D)); } set { SetValue(Axis2D.ScaleBreakItemTemplateSelectorProperty, value); } }

        [DXTypedStyleDescription(typeof(Axis2D), "ScaleBreakItemTemplateSelector")]
        [System.ComponentModel.Category("Elements")]
        public MarkupExtension ScaleBreakItemTemplateSelector_Source { get { return GetSource_(Axis2D.ScaleBreakItemTemplateSelectorProperty); } set { SetSource(Axis2D.ScaleBreakItemTemplateSelectorProperty, value); } }

        /// <summary>
        /// Options object for the ScaleBreak group in the Elements category. The whole object is
        /// handed to SetValue as given.
        /// </summary>
        [DXTypedStyleDescription(typeof(Axis2D), "ScaleBreakOptions")]
        [System.ComponentModel.Category("Elements")]
        public ScaleBreakOptions ScaleBreakOptions { get { return GetValue<ScaleBreakOptions>(Axis2D.ScaleBreakOptionsProperty, typeof(Axis2D)); } set { SetValue(Axis2D.ScaleBreakOptionsProperty, value); } }

        [DXTypedStyleDescription(typeof(Axis2D), "ScaleBreakOptions")]
        [System.ComponentModel.Category("Elements")]
        public MarkupExtension ScaleBreakOptions_Source { get { return GetSource_(Axis2D.ScaleBreakOptionsProperty); } set { SetSource(Axis2D.ScaleBreakOptionsProperty, value); } }

        /// <summary>
        /// Obsolete with a warning only and hidden like the crosshair pairs, yet it still carries a
        /// Category. Its type is AxisRange, not the Range type used by VisualRange, and the two
        /// members write to different keys.
        /// </summary>
        [Obsolete("This property is obsolete now. To specify a custom range, use the Axis2D.VisualRange and AxisBase.WholeRange properties instead. For more information, see the corresponding topic in the documentation.", false)]
        [System.ComponentModel.Browsable(false)]
        [DXTypedStyleDescription(typeof(Axis2D), "ScrollingRange")]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        [System.ComponentModel.Category("Common")]
        public AxisRange ScrollingRange { get { return GetValue<AxisRange>(Axis2D.ScrollingRangeProperty, typeof(Axis2D)); } set { SetValue(Axis2D.ScrollingRangeProperty, value); } }

        /// <summary>
        /// Source twin of ScrollingRange with the identical five attributes. Keep them matched so
        /// both halves stay obsolete and hidden together.
        /// </summary>
        [Obsolete("This property is obsolete now. To specify a custom range, use the Axis2D.VisualRange and AxisBase.WholeRange properties instead. For more information, see the corresponding topic in the documentation.", false)]
        [System.ComponentModel.Browsable(false)]
        [DXTypedStyleDescription(typeof(Axis2D), "ScrollingRange")]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        [System.ComponentModel.Category("Common")]
        public MarkupExtension ScrollingRange_Source { get { return GetSource_(Axis2D.ScrollingRangeProperty); } set { SetSource(Axis2D.ScrollingRangeProperty, value); } }

        /// <summary>
        /// The Strip group follows the same source, template and selector layout under the Strip
        /// keys. The IEnumerable is stored as given, without copying or validation in this class.
        /// </summary>
        [DXTypedStyleDescription(typeof(Axis2D), "StripItemsSource")]
        [System.ComponentModel.Category("Elements")]
        public IEnumerable StripItemsSource { get { return GetValue<IEnumerable>(Axis2D.StripItemsSourceProperty, typeof(Axis2D)); } set { SetValue(Axis2D.StripItemsSourceProperty, value); } }

        [DXTypedStyleDescription(typeof(Axis2D), "StripItemsSource")]
        [System.ComponentModel.Category("Elements")]
        public MarkupExtension StripItemsSource_Source { get { return GetSource_(Axis2D.StripItemsSourceProperty); } set { SetSource(Axis2D.StripItemsSourceProperty, value); } }

        /// <summary>
        /// Template for the Strip group, in the Elements category like the rest of the group.
        /// </summary>
        [DXTypedStyleDescription(typeof(Axis2D), "StripItemTemplate")]
        [System.ComponentModel.Category("Elements")]
        public DataTemplate StripItemTemplate { get { return GetValue<DataTemplate>(Axis2D.StripItemTemplateProperty, typeof(Axis2D)); } set { SetValue(Axis2D.StripItemTemplateProperty, value); } }

        [DXTypedStyleDescription(typeof(Axis2D), "StripItemTemplate")]
        [System.ComponentModel.Category("Elements")]
        public MarkupExtension StripItemTemplate_Source { get { return GetSource_(Axis2D.StripItemTemplateProperty); } set { SetSource(Axis2D.StripItemTemplateProperty, value); } }

        /// <summary>
        /// Selector for the Strip group. Null passes through to SetValue like any other reference
        /// value.
        /// </summary>
        [DXTypedStyleDescription(typeof(Axis2D), "StripItemTemplateSelector")]
        [System.ComponentModel.Category("Elements")]
        public DataTemplateSelector StripItemTemplateSelector { get { return GetValue<DataTemplateSelector>(Axis2D.StripItemTemplateSelectorProperty, typeof(Axis2D)); } set { SetValue(Axis2D.StripItemTemplateSelectorProperty, value); } }

        [DXTypedStyleDescription(typeof(Axis2D), "StripItemTemplateSelector")]
        [System.ComponentModel.Category("Elements")]
        public MarkupExtension StripItemTemplateSelector_Source { get { return GetSource_(Axis2D.StripItemTemplateSelectorProperty); } set { SetSource(Axis2D.StripItemTemplateSelectorProperty, value); } }

        /// <summary>
        /// Thickness is an int, so fractional widths cannot be expressed through this member. The
        /// tickmark length and thickness members below are ints as well.
        /// </summary>
        [DXTypedStyleDescription(typeof(Axis2D), "Thickness")]
        [System.ComponentModel.Category("Presentation")]
        public int Thickness { get { return GetValue<int>(Axis2D.ThicknessProperty, typeof(Axis2D)); } set { SetValue(Axis2D.ThicknessProperty, value); } }

        [DXTypedStyleDescription(typeof(Axis2D), "Thickness")]
        [System.ComponentModel.Category("Presentation")]
        public MarkupExtension Thickness_Source { get { return GetSource_(Axis2D.ThicknessProperty); } set { SetSource(Axis2D.ThicknessProperty, value); } }

        /// <summary>
        /// A plain bool in the Presentation category. Because it is not nullable, the typed member
        /// cannot express an unset state; the source twin can supply a bound value instead.
        /// </summary>
        [DXTypedStyleDescription(typeof(Axis2D), "TickmarksCrossAxis")]
        [System.ComponentModel.Category("Presentation")]
        public bool TickmarksCrossAxis { get { return GetValue<bool>(Axis2D.TickmarksCrossAxisProperty, typeof(Axis2D)); } set { SetValue(Axis2D.TickmarksCrossAxisProperty, value); } }

        [DXTypedStyleDescription(typeof(Axis2D), "TickmarksCrossAxis")]
        [System.ComponentModel.Category("Presentation")]
        public MarkupExtension TickmarksCrossAxis_Source { get { return GetSource_(Axis2D.TickmarksCrossAxisProperty); } set { SetSource(Axis2D.TickmarksCrossAxisProperty, value); } }

        /// <summary>
        /// The tickmark sizes use four separate keys: TickmarksLength and TickmarksThickness
        /// without a prefix, and TickmarksMinorLength and TickmarksMinorThickness with one.
        /// Assigning one of them sets none of the others.
        /// </summary>
        [DXTypedStyleDescription(typeof(Axis2D), "TickmarksLength")]
        [System.ComponentModel.Category("Presentation")]
        public int TickmarksLength { get { return GetValue<int>(Axis2D.TickmarksLengthProperty, typeof(Axis2D)); } set { SetValue(Axis2D.TickmarksLengthProperty, value); } }

        [DXTypedStyleDescription(typeof(Axis2D), "TickmarksLength")]
        [System.ComponentModel.Category("Presentation")]
        public MarkupExtension TickmarksLength_Source { get { return GetSource_(Axis2D.TickmarksLengthProperty); } set { SetSource(Axis2D.TickmarksLengthProperty, value); } }

        /// <summary>
        /// Minor tickmark length as an int. It is independent of TickmarksLength, so this class
        /// applies no check that one is smaller than the other.
        /// </summary>
        [DXTypedStyleDescription(typeof(Axis2D), "TickmarksMinorLength")]
        [System.ComponentModel.Category("Presentation")]
        public int TickmarksMinorLength { get { return GetValue<int>(Axis2D.TickmarksMinorLengthProperty, typeof(Axis2D)); } set { SetValue(Axis2D.TickmarksMinorLengthProperty, value); } }

        [DXTypedStyleDescription(typeof(Axis2D), "TickmarksMinorLength")]
        [System.ComponentModel.Category("Presentation")]
        public MarkupExtension TickmarksMinorLength_Source { get { return GetSource_(Axis2D.TickmarksMinorLengthProperty); } set { SetSource(Axis2D.TickmarksMinorLengthProperty, value); } }

        /// <summary>
        /// Minor tickmark thickness as an int, keyed on Axis2D.TickmarksMinorThicknessProperty and
        /// separate from TickmarksThickness.
        /// </summary>
        [DXTypedStyleDescription(typeof(Axis2D), "TickmarksMinorThickness")]
        [System.ComponentModel.Category("Presentation")]
        public int TickmarksMinorThickness { get { return GetValue<int>(Axis2D.TickmarksMinorThicknessProperty, typeof(Axis2D)); } set { SetValue(Axis2D.TickmarksMinorThicknessProperty, value); } }

        [DXTypedStyleDescription(typeof(Axis2D), "TickmarksMinorThickness")]
        [System.ComponentModel.Category("Presentation")]
        public MarkupExtension TickmarksMinorThickness_Source { get { return GetSource_(Axis2D.TickmarksMinorThicknessProperty); } set { SetSource(Axis2D.TickmarksMinorThicknessProperty, value); } }

        /// <summary>
        /// Minor and unprefixed tickmark visibility are separate bool keys that this class does not
        /// couple. Setting TickmarksVisible to false here does not change the value this style
        /// holds for TickmarksMinorVisible.
        /// </summary>
        [DXTypedStyleDescription(typeof(Axis2D), "TickmarksMinorVisible")]
        [System.ComponentModel.Category("Behavior")]
        public bool TickmarksMinorVisible { get { return GetValue<bool>(Axis2D.TickmarksMinorVisibleProperty, typeof(Axis2D)); } set { SetValue(Axis2D.TickmarksMinorVisibleProperty, value); } }

        [DXTypedStyleDescription(typeof(Axis2D), "TickmarksMinorVisible")]
        [System.ComponentModel.Category("Behavior")]
        public MarkupExtension TickmarksMinorVisible_Source { get { return GetSource_(Axis2D.TickmarksMinorVisibleProperty); } set { SetSource(Axis2D.TickmarksMinorVisibleProperty, value); } }

        /// <summary>
        /// Thickness for the unprefixed tickmarks, typed int like the axis Thickness above but
        /// stored under a different key.
        /// </summary>
        [DXTypedStyleDescription(typeof(Axis2D), "TickmarksThickness")]
        [System.ComponentModel.Category("Presentation")]
        public int TickmarksThickness { get { return GetValue<int>(Axis2D.TickmarksThicknessProperty, typeof(Axis2D)); } set { SetValue(Axis2D.TickmarksThicknessProperty, value); } }

        [DXTypedStyleDescription(typeof(Axis2D), "TickmarksThickness")]
        [System.ComponentModel.Category("Presentation")]
        public MarkupExtension TickmarksThickness_Source { get { return GetSource_(Axis2D.TickmarksThicknessProperty); } set { SetSource(Axis2D.TickmarksThicknessProperty, value); } }

        /// <summary>
        /// A plain bool in the Behavior category, paired with TickmarksMinorVisible above but
        /// written independently of it.
        /// </summary>
        [DXTypedStyleDescription(typeof(Axis2D), "TickmarksVisible")]
        [System.ComponentModel.Category("Behavior")]
        public bool TickmarksVisible { get { return GetValue<bool>(Axis2D.TickmarksVisibleProperty, typeof(Axis2D)); } set { SetValue(Axis2D.TickmarksVisibleProperty, value); } }

        [DXTypedStyleDescription(typeof(Axis2D), "TickmarksVisible")]
        [System.ComponentModel.Category("Behavior")]
        public MarkupExtension TickmarksVisible_Source { get { return GetSource_(Axis2D.TickmarksVisibleProperty); } set { SetSource(Axis2D.TickmarksVisibleProperty, value); } }

        /// <summary>
        /// The VisibilityInPane group is the last source, template and selector trio, laid out like
        /// the ConstantLine, CustomLabel, ScaleBreak and Strip groups.
        /// </summary>
        [DXTypedStyleDescription(typeof(Axis2D), "VisibilityInPaneItemsSource")]
        [System.ComponentModel.Category("Elements")]
        public IEnumerable VisibilityInPaneItemsSource { get { return GetValue<IEnumerable>(Axis2D.VisibilityInPaneItemsSourceProperty, typeof(Axis2D)); } set { SetValue(Axis2D.VisibilityInPaneItemsSourceProperty, value); } }

        [DXTypedStyleDescription(typeof(Axis2D), "VisibilityInPaneItemsSource")]
        [System.ComponentModel.Category("Elements")]
        public MarkupExtension VisibilityInPaneItemsSource_Source { get { return GetSource_(Axis2D.VisibilityInPaneItemsSourceProperty); } set { SetSource(Axis2D.VisibilityInPaneItemsSourceProperty, value); } }

        /// <summary>
        /// Template for the VisibilityInPane group, stored under its own key.
        /// </summary>
        [DXTypedStyleDescription(typeof(Axis2D), "VisibilityInPaneItemTemplate")]
        [System.ComponentModel.Category("Elements")]
        public DataTemplate VisibilityInPaneItemTemplate { get { return GetValue<DataTemplate>(Axis2D.VisibilityInPaneItemTemplateProperty, typeof(Axis2D)); } set { SetValue(Axis2D.VisibilityInPaneItemTemplateProperty, value); } }

        [DXTypedStyleDescription(typeof(Axis2D), "VisibilityInPaneItemTemplate")]
        [System.ComponentModel.Category("Elements")]
        public MarkupExtension VisibilityInPaneItemTemplate_Source { get { return GetSource_(Axis2D.VisibilityInPaneItemTemplateProperty); } set { SetSource(Axis2D.VisibilityInPaneItemTemplateProperty, value); } }

        /// <summary>
        /// Selector for the VisibilityInPane group. It can coexist with the template above, and
        /// this class does not arbitrate between them.
        /// </summary>
        [DXTypedStyleDescription(typeof(Axis2D), "VisibilityInPaneItemTemplateSelector")]
        [System.ComponentModel.Category("Elements")]
        public DataTemplateSelector VisibilityInPaneItemTemplateSelector { get { return GetValue<DataTemplateSelector>(Axis2D.VisibilityInPaneItemTemplateSelectorProperty, typeof(Axis2D)); } set { SetValue(Axis2D.VisibilityInPaneItemTemplateSelectorProperty, value); } }

        [DXTypedStyleDescription(typeof(Axis2D), "VisibilityInPaneItemTemplateSelector")]
        [System.ComponentModel.Category("Elements")]
        public MarkupExtension VisibilityInPaneItemTemplateSelector_Source { get { return GetSource_(Axis2D.VisibilityInPaneItemTemplateSelectorProperty); } set { SetSource(Axis2D.VisibilityInPaneItemTemplateSelectorProperty, value); } }

        /// <summary>
        /// Typed bool?, so unlike Reverse or TickmarksVisible it can carry null as a third state in
        /// addition to true and false.
        /// </summary>
        [DXTypedStyleDescription(typeof(Axis2D), "Visible")]
        [System.ComponentModel.Category("Behavior")]
        public bool? Visible { get { return GetValue<bool?>(Axis2D.VisibleProperty, typeof(Axis2D)); } set { SetValue(Axis2D.VisibleProperty, value); } }

        [DXTypedStyleDescription(typeof(Axis2D), "Visible")]
        [System.ComponentModel.Category("Behavior")]
        public MarkupExtension Visible_Source { get { return GetSource_(Axis2D.VisibleProperty); } set { SetSource(Axis2D.VisibleProperty, value); } }

        /// <summary>
        /// Range-typed reference value in the Common category. Null passes straight to SetValue,
        /// and it is keyed separately from the obsolete ScrollingRange.
        /// </summary>
        [DXTypedStyleDescription(typeof(Axis2D), "VisualRange")]
        [System.ComponentModel.Category("Common")]
        public Range VisualRange { get { return GetValue<Range>(Axis2D.VisualRangeProperty, typeof(Axis2D)); } set { SetValue(Axis2D.VisualRangeProperty, value); } }

        [DXTypedStyleDescription(typeof(Axis2D), "VisualRange")]
        [System.ComponentModel.Category("Common")]
        public MarkupExtension VisualRange_Source { get { return GetSource_(Axis2D.VisualRangeProperty); } set { SetSource(Axis2D.VisualRangeProperty, value); } }
        
        /// <summary>
        /// Options object in the Behavior category, declared after VisualRange rather than in the
        /// alphabetical order the members above keep. Its placement has no effect on the code.
        /// </summary>
        [DXTypedStyleDescription(typeof(Axis2D), "ResolveOverlappingOptions")]
        [System.ComponentModel.Category("Behavior")]
        public AxisLabelResolveOverlappingOptions ResolveOverlappingOptions { get { return GetValue<AxisLabelResolveOverlappingOptions>(Axis2D.ResolveOverlappingOptionsProperty, typeof(Axis2D)); } set { SetValue(Axis2D.ResolveOverlappingOptionsProperty, value); } }

        /// <summary>
        /// Last source twin. Apart from GetTargetType, the class declares only these pairs, so all
        /// behaviour of both halves comes from the accessors it inherits through AxisStyle.
        /// </summary>
        [DXTypedStyleDescription(typeof(Axis2D), "ResolveOverlappingOptions")]
        [System.ComponentModel.Category("Behavior")]
        public MarkupExtension ResolveOverlappingOptions_Source { get { return GetSource_(Axis2D.ResolveOverlappingOptionsProperty); } set { SetSource(Axis2D.ResolveOverlappingOptionsProperty, value); } }
    }
}
