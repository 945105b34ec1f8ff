/*
 * Exposes dependency properties of several 2D chart series types as ordinary typed CLR properties,
 * so chart styles and trigger extensions can be written with checked names and value types. No
 * accessor stores anything itself: getters call the inherited GetValue with the series dependency
 * property and the type it is reached through, and setters call SetValue with the same property.
 * Style classes also pair each property with a MarkupExtension accessor routed through GetSource_
 * and SetSource, and each names its target series type through GetTargetType. The bar classes form
 * inheritance chains, so derived styles and extensions inherit the BarWidth and PointAnimation
 * wrappers from their base.
 */
namespace DevExpress.Xpf.Charts.TypedStyles {
    using DevExpress.Xpf.Charts;
    using DevExpress.Xpf.TypedStyles;
    using System;
    using System.ComponentModel;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Markup;
    using System.Windows.Media.Animation;

    /// <summary>
    /// Trigger extension for RangeAreaSeries2D properties. Unlike the style classes below, it has
    /// no GetTargetType override and no _Source companions, so each property can only be given a
    /// plain value. Every getter passes typeof(RangeAreaSeries2D) as the owner, the same type whose
    /// static fields supply the dependency properties.
    /// </summary>
    public class RangeAreaSeries2DTriggerExtension : XYSeries2DTriggerExtension {
        [Category("Presentation"), DXTypedStyleDescription(typeof(RangeAreaSeries2D), "Border1")]
        public SeriesBorder Border1 {
            // The generic argument and the property type on this line describe the same dependency
            // property, so they have to change together.
            get { return GetValue<SeriesBorder>(RangeAreaSeries2D.Border1Property, typeof(RangeAreaSeries2D)); }
            // The setter forwards the value unchanged; no validation or null check happens here,
            // so a null border reaches SetValue as is.
            set { SetValue(RangeAreaSeries2D.Border1Property, value); }
        }
        [Category("Presentation"), DXTypedStyleDescription(typeof(RangeAreaSeries2D), "Border2")]
        public SeriesBorder Border2 {
            get { return GetValue<SeriesBorder>(RangeAreaSeries2D.Border2Property, typeof(RangeAreaSeries2D)); }
            set { SetValue(RangeAreaSeries2D.Border2Property, value); }
        }
        /// <summary>
        /// The Category attribute groups the property in a property grid. The
        /// DXTypedStyleDescription attribute names the owning series type and a member name, and
        /// every wrapper in this namespace uses its own property name there.
        /// </summary>
        [Category("Data"), DXTypedStyleDescription(typeof(RangeAreaSeries2D), "LabelValueSeparator")]
        public string LabelValueSeparator {
            get { return GetValue<string>(RangeAreaSeries2D.LabelValueSeparatorProperty, typeof(RangeAreaSeries2D)); }
            set { SetValue(RangeAreaSeries2D.LabelValueSeparatorProperty, value); }
        }
        [Category("Data"), DXTypedStyleDescription(typeof(RangeAreaSeries2D), "LegendValueSeparator")]
        public string LegendValueSeparator {
            get { return GetValue<string>(RangeAreaSeries2D.LegendValueSeparatorProperty, typeof(RangeAreaSeries2D)); }
            set { SetValue(RangeAreaSeries2D.LegendValueSeparatorProperty, value); }
        }
        /// <summary>
        /// Marker1Model, Marker1Size and Marker1Visible form one group, and the Marker2 properties
        /// form a parallel group, each mapped to its own dependency property. Sizes are ints and
        /// visibility flags are bools, passed through without range checks.
        /// </summary>
        [Category("Presentation"), DXTypedStyleDescription(typeof(RangeAreaSeries2D), "Marker1Model")]
        public Marker2DModel Marker1Model {
            get { return GetValue<Marker2DModel>(RangeAreaSeries2D.Marker1ModelProperty, typeof(RangeAreaSeries2D)); }
            set { SetValue(RangeAreaSeries2D.Marker1ModelProperty, value); }
        }
        [Category("Presentation"), DXTypedStyleDescription(typeof(RangeAreaSeries2D), "Marker1Size")]
        public int Marker1Size {
            get { return GetValue<int>(RangeAreaSeries2D.Marker1SizeProperty, typeof(RangeAreaSeries2D)); }
            set { SetValue(RangeAreaSeries2D.Marker1SizeProperty, value); }
        }
        [Category("Behavior"), DXTypedStyleDescription(typeof(RangeAreaSeries2D), "Marker1Visible")]
        public bool Marker1Visible {
            get { return GetValue<bool>(RangeAreaSeries2D.Marker1VisibleProperty, typeof(RangeAreaSeries2D)); }
            set { SetValue(RangeAreaSeries2D.Marker1VisibleProperty, value); }
        }
        [Category("Presentation"), DXTypedStyleDescription(typeof(RangeAreaSeries2D), "Marker2Model")]
        public Marker2DModel Marker2Model {
            get { return GetValue<Marker2DModel>(RangeAreaSeries2D.Marker2ModelProperty, typeof(RangeAreaSeries2D)); }
            set { SetValue(RangeAreaSeries2D.Marker2ModelProperty, value); }
        }
        [Category("Presentation"), DXTypedStyleDescription(typeof(RangeAreaSeries2D), "Marker2Size")]
        public int Marker2Size {
            get { return GetValue<int>(RangeAreaSeries2D.Marker2SizeProperty, typeof(RangeAreaSeries2D)); }
            set { SetValue(RangeAreaSeries2D.Marker2SizeProperty, value); }
        }
        [Category("Behavior"), DXTypedStyleDescription(typeof(RangeAreaSeries2D), "Marker2Visible")]
        public bool Marker2Visible {
            get { return GetValue<bool>(RangeAreaSeries2D.Marker2VisibleProperty, typeof(RangeAreaSeries2D)); }
            set { SetValue(RangeAreaSeries2D.Marker2VisibleProperty, value); }
        }
        /// <summary>
        /// PointAnimation here is typed Marker2DAnimationBase, while SeriesAnimation below is
        /// Area2DAnimationBase. The wrapper type limits what XAML can assign, so it must stay
        /// compatible with the series property's type.
        /// </summary>
        [Category("Animation"), DXTypedStyleDescription(typeof(RangeAreaSeries2D), "PointAnimation")]
        public Marker2DAnimationBase PointAnimation {
            get { return GetValue<Marker2DAnimationBase>(RangeAreaSeries2D.PointAnimationProperty, typeof(RangeAreaSeries2D)); }
            set { SetValue(RangeAreaSeries2D.PointAnimationProperty, value); }
        }
        [Category("Animation"), DXTypedStyleDescription(typeof(RangeAreaSeries2D), "SeriesAnimation")]
        public Area2DAnimationBase SeriesAnimation {
            get { return GetValue<Area2DAnimationBase>(RangeAreaSeries2D.SeriesAnimationProperty, typeof(RangeAreaSeries2D)); }
            set { SetValue(RangeAreaSeries2D.SeriesAnimationProperty, value); }
        }
        /// <summary>
        /// Transparency is a plain double. This wrapper does no clamping, so any limit on its range
        /// is left to the series dependency property.
        /// </summary>
        [Category("Presentation"), DXTypedStyleDescription(typeof(RangeAreaSeries2D), "Transparency")]
        public double Transparency {
            get { return GetValue<double>(RangeAreaSeries2D.TransparencyProperty, typeof(RangeAreaSeries2D)); }
            set { SetValue(RangeAreaSeries2D.TransparencyProperty, value); }
        }
        [Category("Data"), DXTypedStyleDescription(typeof(RangeAreaSeries2D), "Value2DataMember")]
        public string Value2DataMember {
            get { return GetValue<string>(RangeAreaSeries2D.Value2DataMemberProperty, typeof(RangeAreaSeries2D)); }
            set { SetValue(RangeAreaSeries2D.Value2DataMemberProperty, value); }
        }
        /// <summary>
        /// DateTimeValue2 and Value2 wrap separate dependency properties, a DateTime and a double,
        /// so setting one here does not touch the other.
        /// </summary>
        [Category("Data"), DXTypedStyleDescription(typeof(RangeAreaSeries2D), "DateTimeValue2")]
        public DateTime DateTimeValue2 {
            get { return GetValue<DateTime>(RangeAreaSeries2D.DateTimeValue2Property, typeof(RangeAreaSeries2D)); }
            set { SetValue(RangeAreaSeries2D.DateTimeValue2Property, value); }
        }
        /// <summary>
        /// LabelKind uses the RangeAreaLabelKind enum, which is distinct from the RangeBarLabelKind
        /// used by RangeBarSeries2DStyle.
        /// </summary>
        [Category("Layout"), DXTypedStyleDescription(typeof(RangeAreaSeries2D), "LabelKind")]
        public RangeAreaLabelKind LabelKind {
            get { return GetValue<RangeAreaLabelKind>(RangeAreaSeries2D.LabelKindProperty, typeof(RangeAreaSeries2D)); }
            set { SetValue(RangeAreaSeries2D.LabelKindProperty, value); }
        }
        /// <summary>
        /// MaxValueAngle and MinValueAngle are independent doubles; nothing here compares them or
        /// keeps one above the other.
        /// </summary>
        [Category("Layout"), DXTypedStyleDescription(typeof(RangeAreaSeries2D), "MaxValueAngle")]
        public double MaxValueAngle {
            get { return GetValue<double>(RangeAreaSeries2D.MaxValueAngleProperty, typeof(RangeAreaSeries2D)); }
            set { SetValue(RangeAreaSeries2D.MaxValueAngleProperty, value); }
        }
        [Category("Layout"), DXTypedStyleDescription(typeof(RangeAreaSeries2D), "MinValueAngle")]
        public double MinValueAngle {
            get { return GetValue<double>(RangeAreaSeries2D.MinValueAngleProperty, typeof(RangeAreaSeries2D)); }
            set { SetValue(RangeAreaSeries2D.MinValueAngleProperty, value); }
        }
        [Category("Data"), DXTypedStyleDescription(typeof(RangeAreaSeries2D), "Value2")]
        public double Value2 {
            get { return GetValue<double>(RangeAreaSeries2D.Value2Property, typeof(RangeAreaSeries2D)); }
            set { SetValue(RangeAreaSeries2D.Value2Property, value); }
        }
        /// <summary>
        /// ActualBorder1 and ActualBorder2 are hidden from the property grid by Browsable(false)
        /// and from code completion by EditorBrowsableState.Never. Even so, they still expose a
        /// public setter through SetValue like the other wrappers.
        /// </summary>
        [Browsable(false), EditorBrowsable(EditorBrowsableState.Never), DXTypedStyleDescription(typeof(RangeAreaSeries2D), "ActualBorder1")]
        public SeriesBorder ActualBorder1 {
            get { return GetValue<SeriesBorder>(RangeAreaSeries2D.ActualBorder1Property, typeof(RangeAreaSeries2D)); }
            set { SetValue(RangeAreaSeries2D.ActualBorder1Property, value); }
        }
        [Browsable(false), EditorBrowsable(EditorBrowsableState.Never), DXTypedStyleDescription(typeof(RangeAreaSeries2D), "ActualBorder2")]
        public SeriesBorder ActualBorder2 {
            get { return GetValue<SeriesBorder>(RangeAreaSeries2D.ActualBorder2Property, typeof(RangeAreaSeries2D)); }
            set { SetValue(RangeAreaSeries2D.ActualBorder2Property, value); }
        }
    }
    /// <summary>
    /// Base typed style for BarSeries2DBase. Derived styles override GetTargetType but inherit
    /// BarWidth and PointAnimation, whose getters keep passing typeof(BarSeries2DBase) as the
    /// owner.
    /// </summary>
    public class BarSeries2DBaseStyle : XYSeries2DStyle {
        /// <summary>
        /// Reports the series type this style applies to; BarSeries2DStyle and
        /// RangeBarSeries2DStyle override it again with their own series type.
        /// </summary>
        protected override Type GetTargetType() { return typeof(BarSeries2DBase); }
        /// <summary>
        /// BarWidth is a double with no range check here, so zero or negative values go straight to
        /// SetValue.
        /// </summary>
        [Category("Behavior"), DXTypedStyleDescription(typeof(BarSeries2DBase), "BarWidth")]
        public double BarWidth {
            get { return GetValue<double>(BarSeries2DBase.BarWidthProperty, typeof(BarSeries2DBase)); }
            set { SetValue(BarSeries2DBase.BarWidthProperty, value); }
        }
        /// <summary>
        /// Each style property has a _Source twin of type MarkupExtension that targets the same
        /// dependency property. This lets XAML assign a markup extension, such as a binding or
        /// resource reference, where a literal value would not fit. The twin carries the same
        /// category and description as its value wrapper.
        /// </summary>
        [Category("Behavior"), DXTypedStyleDescription(typeof(BarSeries2DBase), "BarWidth")]
        public MarkupExtension BarWidth_Source {
            // Reads through GetSource_ keyed by BarWidthProperty rather than through GetValue, so
            // it yields the markup extension side and not the typed value.
            get { return GetSource_(BarSeries2DBase.BarWidthProperty); }
            // Hands the extension to SetSource; BarWidth and BarWidth_Source address one
            // dependency property through different base helpers.
            set { SetSource(BarSeries2DBase.BarWidthProperty, value); }
        }
        /// <summary>
        /// PointAnimation is typed Bar2DAnimationBase, a different animation base from the
        /// Marker2DAnimationBase used by the range area extension.
        /// </summary>
        [Category("Animation"), DXTypedStyleDescription(typeof(BarSeries2DBase), "PointAnimation")]
        public Bar2DAnimationBase PointAnimation {
            get { return GetValue<Bar2DAnimationBase>(BarSeries2DBase.PointAnimationProperty, typeof(BarSeries2DBase)); }
            set { SetValue(BarSeries2DBase.PointAnimationProperty, value); }
        }
        /// <summary>
        /// The markup extension supplied here is keyed on the same PointAnimationProperty as the
        /// typed wrapper above.
        /// </summary>
        [Category("Animation"), DXTypedStyleDescription(typeof(BarSeries2DBase), "PointAnimation")]
        public MarkupExtension PointAnimation_Source {
            get { return GetSource_(BarSeries2DBase.PointAnimationProperty); }
            set { SetSource(BarSeries2DBase.PointAnimationProperty, value); }
        }
    }
    /// <summary>
    /// Trigger counterpart of BarSeries2DBaseStyle. It has the same BarWidth and PointAnimation
    /// wrappers with identical generic arguments and owner type, but they are value-only, with no
    /// _Source twins and no target type override.
    /// </summary>
    public class BarSeries2DBaseTriggerExtension : XYSeries2DTriggerExtension {
        [Category("Behavior"), DXTypedStyleDescription(typeof(BarSeries2DBase), "BarWidth")]
        public double BarWidth {
            get { return GetValue<double>(BarSeries2DBase.BarWidthProperty, typeof(BarSeries2DBase)); }
            set { SetValue(BarSeries2DBase.BarWidthProperty, value); }
        }
        /// <summary>
        /// Same property and owner type as PointAnimation in BarSeries2DBaseStyle, so the style and
        /// the trigger address one series property.
        /// </summary>
        [Category("Animation"), DXTypedStyleDescription(typeof(BarSeries2DBase), "PointAnimation")]
        public Bar2DAnimationBase PointAnimation {
            get { return GetValue<Bar2DAnimationBase>(BarSeries2DBase.PointAnimationProperty, typeof(BarSeries2DBase)); }
            set { SetValue(BarSeries2DBase.PointAnimationProperty, value); }
        }
    }
    /// <summary>
    /// Style for BarSeries2D. On top of the inherited BarWidth and PointAnimation, it adds Model
    /// and ShowZeroValueLabels, each with a _Source twin.
    /// </summary>
    public class BarSeries2DStyle : BarSeries2DBaseStyle {
        /// <summary>
        /// Overrides the BarSeries2DBase target with BarSeries2D, the type through which
        /// ModelProperty and ShowZeroValueLabelsProperty below are reached.
        /// </summary>
        protected override Type GetTargetType() { return typeof(BarSeries2D); }
        /// <summary>
        /// Model takes a Bar2DModel. RangeBarSeries2DStyle defines its own Model, typed
        /// RangeBar2DModel, over a different dependency property instead of sharing this one.
        /// </summary>
        [Category("Presentation"), DXTypedStyleDescription(typeof(BarSeries2D), "Model")]
        public Bar2DModel Model {
            get { return GetValue<Bar2DModel>(BarSeries2D.ModelProperty, typeof(BarSeries2D)); }
            set { SetValue(BarSeries2D.ModelProperty, value); }
        }
        [Category("Presentation"), DXTypedStyleDescription(typeof(BarSeries2D), "Model")]
        public MarkupExtension Model_Source {
            get { return GetSource_(BarSeries2D.ModelProperty); }
            set { SetSource(BarSeries2D.ModelProperty, value); }
        }
        /// <summary>
        /// The bool wrapper and its _Source twin both key on ShowZeroValueLabelsProperty.
        /// </summary>
        [Category("Behavior"), DXTypedStyleDescription(typeof(BarSeries2D), "ShowZeroValueLabels")]
        public bool ShowZeroValueLabels {
            get { return GetValue<bool>(BarSeries2D.ShowZeroValueLabelsProperty, typeof(BarSeries2D)); }
            set { SetValue(BarSeries2D.ShowZeroValueLabelsProperty, value); }
        }
        [Category("Behavior"), DXTypedStyleDescription(typeof(BarSeries2D), "ShowZeroValueLabels")]
        public MarkupExtension ShowZeroValueLabels_Source {
            get { return GetSource_(BarSeries2D.ShowZeroValueLabelsProperty); }
            set { SetSource(BarSeries2D.ShowZeroValueLabelsProperty, value); }
        }
    }
    /// <summary>
    /// Trigger extension for BarSeries2D. It inherits the bar base wrappers and adds value-only
    /// Model and ShowZeroValueLabels, with the same generic arguments as BarSeries2DStyle.
    /// </summary>
    public class BarSeries2DTriggerExtension : BarSeries2DBaseTriggerExtension {
        [Category("Presentation"), DXTypedStyleDescription(typeof(BarSeries2D), "Model")]
        public Bar2DModel Model {
            get { return GetValue<Bar2DModel>(BarSeries2D.ModelProperty, typeof(BarSeries2D)); }
            set { SetValue(BarSeries2D.ModelProperty, value); }
        }
        [Category("Behavior"), DXTypedStyleDescription(typeof(BarSeries2D), "ShowZeroValueLabels")]
        public bool ShowZeroValueLabels {
            get { return GetValue<bool>(BarSeries2D.ShowZeroValueLabelsProperty, typeof(BarSeries2D)); }
            set { SetValue(BarSeries2D.ShowZeroValueLabelsProperty, value); }
        }
    }
    /// <summary>
    /// Style for RangeBarSeries2D. It inherits BarWidth and PointAnimation from
    /// BarSeries2DBaseStyle and adds the range bar properties, each as a typed value wrapper
    /// followed by a MarkupExtension _Source twin on the same dependency property.
    /// </summary>
    public class RangeBarSeries2DStyle : BarSeries2DBaseStyle {
        /// <summary>
        /// Replaces the BarSeries2DBase target with RangeBarSeries2D, the type whose static fields
        /// supply the dependency properties below.
        /// </summary>
        protected override Type GetTargetType() { return typeof(RangeBarSeries2D); }
        /// <summary>
        /// The label and legend separators are strings, and null or empty strings are forwarded to
        /// SetValue without checks.
        /// </summary>
        [Category("Data"), DXTypedStyleDescription(typeof(RangeBarSeries2D), "LabelValueSeparator")]
        public string LabelValueSeparator {
            get { return GetValue<string>(RangeBarSeries2D.LabelValueSeparatorProperty, typeof(RangeBarSeries2D)); }
            set { SetValue(RangeBarSeries2D.LabelValueSeparatorProperty, value); }
        }
        /// <summary>
        /// Separator source twin; like every _Source accessor, it uses GetSource_ and SetSource
        /// instead of GetValue and SetValue.
        /// </summary>
        [Category("Data"), DXTypedStyleDescription(typeof(RangeBarSeries2D), "LabelValueSeparator")]
        public MarkupExtension LabelValueSeparator_Source {
            get { return GetSource_(RangeBarSeries2D.LabelValueSeparatorProperty); }
            set { SetSource(RangeBarSeries2D.LabelValueSeparatorProperty, value); }
        }
        [Category("Data"), DXTypedStyleDescription(typeof(RangeBarSeries2D), "LegendValueSeparator")]
        public string LegendValueSeparator {
            get { return GetValue<string>(RangeBarSeries2D.LegendValueSeparatorProperty, typeof(RangeBarSeries2D)); }
            set { SetValue(RangeBarSeries2D.LegendValueSeparatorProperty, value); }
        }
        [Category("Data"), DXTypedStyleDescription(typeof(RangeBarSeries2D), "LegendValueSeparator")]
        public MarkupExtension LegendValueSeparator_Source {
            get { return GetSource_(RangeBarSeries2D.LegendValueSeparatorProperty); }
            set { SetSource(RangeBarSeries2D.LegendValueSeparatorProperty, value); }
        }
        /// <summary>
        /// The Max and Min marker groups mirror each other: Model is a Marker2DModel, Size an int
        /// and Visible a bool. Each is keyed to its own dependency property, so setting the Max
        /// group leaves the Min group untouched.
        /// </summary>
        [Category("Presentation"), DXTypedStyleDescription(typeof(RangeBarSeries2D), "MaxMarkerModel")]
        public Marker2DModel MaxMarkerModel {
            get { return GetValue<Marker2DModel>(RangeBarSeries2D.MaxMarkerModelProperty, typeof(RangeBarSeries2D)); }
            set { SetValue(RangeBarSeries2D.MaxMarkerModelProperty, value); }
        }
        [Category("Presentation"), DXTypedStyleDescription(typeof(RangeBarSeries2D), "MaxMarkerModel")]
        public MarkupExtension MaxMarkerModel_Source {
            get { return GetSource_(RangeBarSeries2D.MaxMarkerModelProperty); }
            set { SetSource(RangeBarSeries2D.MaxMarkerModelProperty, value); }
        }
        [Category("Presentation"), DXTypedStyleDescription(typeof(RangeBarSeries2D), "MaxMarkerSize")]
        public int MaxMarkerSize {
            get { return GetValue<int>(RangeBarSeries2D.MaxMarkerSizeProperty, typeof(RangeBarSeries2D)); }
            set { SetValue(RangeBarSeries2D.MaxMarkerSizeProperty, value); }
        }
        [Category("Presentation"), DXTypedStyleDescription(typeof(RangeBarSeries2D), "MaxMarkerSize")]
        public MarkupExtension MaxMarkerSize_Source {
            get { return GetSource_(RangeBarSeries2D.MaxMarkerSizeProperty); }
            set { SetSource(RangeBarSeries2D.MaxMarkerSizeProperty, value); }
        }
        [Category("Behavior"), DXTypedStyleDescription(typeof(RangeBarSeries2D), "MaxMarkerVisible")]
        public bool MaxMarkerVisible {
            get { return GetValue<bool>(RangeBarSeries2D.MaxMarkerVisibleProperty, typeof(RangeBarSeries2D)); }
            set { SetValue(RangeBarSeries2D.MaxMarkerVisibleProperty, value); }
        }
        [Category("Behavior"), DXTypedStyleDescription(typeof(RangeBarSeries2D), "MaxMarkerVisible")]
        public MarkupExtension MaxMarkerVisible_Source {
            get { return GetSource_(RangeBarSeries2D.MaxMarkerVisibleProperty); }
            set { SetSource(RangeBarSeries2D.MaxMarkerVisibleProperty, value); }
        }
        [Category("Presentation"), DXTypedStyleDescription(typeof(RangeBarSeries2D), "MinMarkerModel")]
        public Marker2DModel MinMarkerModel {
            get { return GetValue<Marker2DModel>(RangeBarSeries2D.MinMarkerModelProperty, typeof(RangeBarSeries2D)); }
            set { SetValue(RangeBarSeries2D.MinMarkerModelProperty, value); }
        }
        [Category("Presentation"), DXTypedStyleDescription(typeof(RangeBarSeries2D), "MinMarkerModel")]
        public MarkupExtension MinMarkerModel_Source {
            get { return GetSource_(RangeBarSeries2D.MinMarkerModelProperty); }
            set { SetSource(RangeBarSeries2D.MinMarkerModelProperty, value); }
        }
        [Category("Presentation"), DXTypedStyleDescription(typeof(RangeBarSeries2D), "MinMarkerSize")]
        public int MinMarkerSize {
            get { return GetValue<int>(RangeBarSeries2D.MinMarkerSizeProperty, typeof(RangeBarSeries2D)); }
            set { SetValue(RangeBarSeries2D.MinMarkerSizeProperty, value); }
        }
        [Category("Presentation"), DXTypedStyleDescription(typeof(RangeBarSeries2D), "MinMarkerSize")]
        public MarkupExtension MinMarkerSize_Source {
            get { return GetSource_(RangeBarSeries2D.MinMarkerSizeProperty); }
            set { SetSource(RangeBarSeries2D.MinMarkerSizeProperty, value); }
        }
        [Category("Behavior"), DXTypedStyleDescription(typeof(RangeBarSeries2D), "MinMarkerVisible")]
        public bool MinMarkerVisible {
            get { return GetValue<bool>(RangeBarSeries2D.MinMarkerVisibleProperty, typeof(RangeBarSeries2D)); }
            set { SetValue(RangeBarSeries2D.MinMarkerVisibleProperty, value); }
        }
        [Category("Behavior"), DXTypedStyleDescription(typeof(RangeBarSeries2D), "MinMarkerVisible")]
        public MarkupExtension MinMarkerVisible_Source {
            get { return GetSource_(RangeBarSeries2D.MinMarkerVisibleProperty); }
            set { SetSource(RangeBarSeries2D.MinMarkerVisibleProperty, value); }
        }
        /// <summary>
        /// Model here is a RangeBar2DModel on RangeBarSeries2D.ModelProperty. It is separate from
        /// the Bar2DModel wrapper in BarSeries2DStyle, since the two styles are siblings under
        /// BarSeries2DBaseStyle.
        /// </summary>
        [Category("Presentation"), DXTypedStyleDescription(typeof(RangeBarSeries2D), "Model")]
        public RangeBar2DModel Model {
            get { return GetValue<RangeBar2DModel>(RangeBarSeries2D.ModelProperty, typeof(RangeBarSeries2D)); }
            set { SetValue(RangeBarSeries2D.ModelProperty, value); }
        }
        [Category("Presentation"), DXTypedStyleDescription(typeof(RangeBarSeries2D), "Model")]
        public MarkupExtension Model_Source {
            get { return GetSource_(RangeBarSeries2D.ModelProperty); }
            set { SetSource(RangeBarSeries2D.ModelProperty, value); }
        }
        /// <summary>
        /// Value2DataMember is a string forwarded as is; nothing here checks it against any data
        /// source.
        /// </summary>
        [Category("Data"), DXTypedStyleDescription(typeof(RangeBarSeries2D), "Value2DataMember")]
        public string Value2DataMember {
            get { return GetValue<string>(RangeBarSeries2D.Value2DataMemberProperty, typeof(RangeBarSeries2D)); }
            set { SetValue(RangeBarSeries2D.Value2DataMemberProperty, value); }
        }
        [Category("Data"), DXTypedStyleDescription(typeof(RangeBarSeries2D), "Value2DataMember")]
        public MarkupExtension Value2DataMember_Source {
            get { return GetSource_(RangeBarSeries2D.Value2DataMemberProperty); }
            set { SetSource(RangeBarSeries2D.Value2DataMemberProperty, value); }
        }
        /// <summary>
        /// DateTimeValue2 is a DateTime value type, so the getter can never return null.
        /// </summary>
        [Category("Data"), DXTypedStyleDescription(typeof(RangeBarSeries2D), "DateTimeValue2")]
        public DateTime DateTimeValue2 {
            get { return GetValue<DateTime>(RangeBarSeries2D.DateTimeValue2Property, typeof(RangeBarSeries2D)); }
            set { SetValue(RangeBarSeries2D.DateTimeValue2Property, value); }
        }
        [Category("Data"), DXTypedStyleDescription(typeof(RangeBarSeries2D), "DateTimeValue2")]
        public MarkupExtension DateTimeValue2_Source {
            get { return GetSource_(RangeBarSeries2D.DateTimeValue2Property); }
            set { SetSource(RangeBarSeries2D.DateTimeValue2Property, value); }
        }
        /// <summary>
        /// LabelKind uses RangeBarLabelKind, and its _Source twin lets a markup extension supply
        /// the choice instead of a literal enum member.
        /// </summary>
        [Category("Layout"), DXTypedStyleDescription(typeof(RangeBarSeries2D), "LabelKind")]
        public RangeBarLabelKind LabelKind {
            get { return GetValue<RangeBarLabelKind>(RangeBarSeries2D.LabelKindProperty, typeof(RangeBarSeries2D)); }
            set { SetValue(RangeBarSeries2D.LabelKindProperty, value); }
        }
        [Category("Layout"), DXTypedStyleDescription(typeof(RangeBarSeries2D), "LabelKind")]
        public MarkupExtension LabelKind_Source {
            get { return GetSource_(RangeBarSeries2D.LabelKindProperty); }
            set { SetSource(RangeBarSeries2D.LabelKindProperty, value); }
        }
        /// <summary>
        /// Value2 is a double. Its _Source twin below is the last member of the class and, like the
        /// others, targets the same dependency property as the typed wrapper.
        /// </summary>
        [Category("Data"), DXTypedStyleDescription(typeof(RangeBarSeries2D), "Value2")]
        public double Value2 {
            get { return GetValue<double>(RangeBarSeries2D.Value2Property, typeof(RangeBarSeries2D)); }
            set { SetValue(RangeBarSeries2D.Value2Property, value); }
        }
        [Category("Data"), DXTypedStyleDescription(typeof(RangeBarSeries2D), "Value2")]
        public MarkupExtension Value2_Source {
            get { return GetSource_(RangeBarSeries2D.Value2Property); }
            set { SetSource(RangeBarSeries2D.Value2Property, value); }
        }
    }
}
