/*
 * Supplies strongly typed properties for building WPF styles and trigger setters that target chart
 * indicators and error bars. Each style class names its element type through a GetTargetType
 * override. Each value property reads or writes the matching dependency property on that element
 * type through the inherited GetValue and SetValue helpers. In the style classes, a companion
 * _Source property sends a markup extension to the same dependency property through GetSource_ and
 * SetSource. The trigger extension classes repeat the value properties, but without _Source
 * companions or a GetTargetType override. The style and trigger hierarchies run in parallel, so a
 * derived element's style or trigger also carries every indicator and error bar property of its
 * bases.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Markup;
using DevExpress.Xpf.TypedStyles;
namespace DevExpress.Xpf.Charts.TypedStyles {
    /// <summary>
    /// Root of the indicator style hierarchy. BollingerBandsStyle and ErrorBarsStyle derive from it
    /// directly, and the other error bar styles derive from it through ErrorBarsStyle. Its eleven
    /// indicator properties are therefore available on every style below.
    /// </summary>
    public class IndicatorStyle: ChartElementStyle {
		/// <summary>
		/// Reports the element type the style applies to. Each style subclass overrides this again
		/// with its own element type, so the most derived style reports the most specific type
		/// rather than Indicator.
		/// </summary>
		protected override Type GetTargetType() { return typeof(Indicator); }
        /// <summary>
        /// DXTypedStyleDescription ties the property to Indicator's own Animation member, and
        /// CategoryAttribute groups it under Animation in property grids. The getter passes
        /// typeof(Indicator), the type that declares the dependency property. That type stays
        /// Indicator even when the property is read through a derived style such as
        /// BollingerBandsStyle.
        /// </summary>
        [DXTypedStyleDescription(typeof(Indicator), "Animation"), Category("Animation")]
        public IndicatorAnimationBase Animation { get { return GetValue<IndicatorAnimationBase>(Indicator.AnimationProperty, typeof(Indicator)); } set { SetValue(Indicator.AnimationProperty, value); } }
        /// <summary>
        /// Markup extension route to the same AnimationProperty: an extension assigned here goes
        /// through SetSource instead of SetValue. Both members address one dependency property and
        /// carry identical attributes. A new property added to this class follows the same pairing.
        /// </summary>
        [DXTypedStyleDescription(typeof(Indicator), "Animation"), Category("Animation")]
        public System.Windows.Markup.MarkupExtension Animation_Source { get { return GetSource_(Indicator.AnimationProperty); } set { SetSource(Indicator.AnimationProperty, value); } }
        /// <summary>
        /// The enum value passes to SetValue exactly as given, and this class checks neither range
        /// nor membership. Any validation rests with the dependency property itself.
        /// </summary>
        [DXTypedStyleDescription(typeof(Indicator), "AnimationAutoStartMode"), Category("Animation")]
        public AnimationAutoStartMode AnimationAutoStartMode { get { return GetValue<AnimationAutoStartMode>(Indicator.AnimationAutoStartModeProperty, typeof(Indicator)); } set { SetValue(Indicator.AnimationAutoStartModeProperty, value); } }
        [DXTypedStyleDescription(typeof(Indicator), "AnimationAutoStartMode"), Category("Animation")]
        public System.Windows.Markup.MarkupExtension AnimationAutoStartMode_Source { get { return GetSource_(Indicator.AnimationAutoStartModeProperty); } set { SetSource(Indicator.AnimationAutoStartModeProperty, value); } }
        /// <summary>
        /// Brush is a reference type, and the setter forwards whatever it receives, null included,
        /// straight to SetValue.
        /// </summary>
        [DXTypedStyleDescription(typeof(Indicator), "Brush"), Category("Brushes")]
        public Brush Brush { get { return GetValue<Brush>(Indicator.BrushProperty, typeof(Indicator)); } set { SetValue(Indicator.BrushProperty, value); } }
        [DXTypedStyleDescription(typeof(Indicator), "Brush"), Category("Brushes")]
        public System.Windows.Markup.MarkupExtension Brush_Source { get { return GetSource_(Indicator.BrushProperty); } set { SetSource(Indicator.BrushProperty, value); } }
        /// <summary>
        /// CheckableInLegend and CheckedInLegend are separate dependency properties. Setting one
        /// here never writes the other, so any link between them is not enforced in this class.
        /// </summary>
        [DXTypedStyleDescription(typeof(Indicator), "CheckableInLegend"), Category("Behavior")]
        public bool CheckableInLegend { get { return GetValue<bool>(Indicator.CheckableInLegendProperty, typeof(Indicator)); } set { SetValue(Indicator.CheckableInLegendProperty, value); } }
        [DXTypedStyleDescription(typeof(Indicator), "CheckableInLegend"), Category("Behavior")]
        public System.Windows.Markup.MarkupExtension CheckableInLegend_Source { get { return GetSource_(Indicator.CheckableInLegendProperty); } set { SetSource(Indicator.CheckableInLegendProperty, value); } }
        [DXTypedStyleDescription(typeof(Indicator), "CheckedInLegend"), Category("Behavior")]
        public bool CheckedInLegend { get { return GetValue<bool>(Indicator.CheckedInLegendProperty, typeof(Indicator)); } set { SetValue(Indicator.CheckedInLegendProperty, value); } }
        [DXTypedStyleDescription(typeof(Indicator), "CheckedInLegend"), Category("Behavior")]
        public System.Windows.Markup.MarkupExtension CheckedInLegend_Source { get { return GetSource_(Indicator.CheckedInLegendProperty); } set { SetSource(Indicator.CheckedInLegendProperty, value); } }
        /// <summary>
        /// Legend is typed as object, so GetValue&lt;object&gt; returns the stored value without
        /// narrowing it, and the setter accepts any instance.
        /// </summary>
        [DXTypedStyleDescription(typeof(Indicator), "Legend"), Category("Presentation")]
        public object Legend { get { return GetValue<object>(Indicator.LegendProperty, typeof(Indicator)); } set { SetValue(Indicator.LegendProperty, value); } }
        [DXTypedStyleDescription(typeof(Indicator), "Legend"), Category("Presentation")]
        public System.Windows.Markup.MarkupExtension Legend_Source { get { return GetSource_(Indicator.LegendProperty); } set { SetSource(Indicator.LegendProperty, value); } }
        /// <summary>
        /// Takes a DataTemplate directly. Its _Source companion below lets the template come from a
        /// markup extension instead of an inline template.
        /// </summary>
        [DXTypedStyleDescription(typeof(Indicator), "LegendMarkerTemplate"), Category("Presentation")]
        public DataTemplate LegendMarkerTemplate { get { return GetValue<DataTemplate>(Indicator.LegendMarkerTemplateProperty, typeof(Indicator)); } set { SetValue(Indicator.LegendMarkerTemplateProperty, value); } }
        [DXTypedStyleDescription(typeof(Indicator), "LegendMarkerTemplate"), Category("Presentation")]
        public System.Windows.Markup.MarkupExtension LegendMarkerTemplate_Source { get { return GetSource_(Indicator.LegendMarkerTemplateProperty); } set { SetSource(Indicator.LegendMarkerTemplateProperty, value); } }
        /// <summary>
        /// The text string is forwarded unchanged, so null and empty strings reach the dependency
        /// property as they are.
        /// </summary>
        [DXTypedStyleDescription(typeof(Indicator), "LegendText"), Category("Presentation")]
        public string LegendText { get { return GetValue<string>(Indicator.LegendTextProperty, typeof(Indicator)); } set { SetValue(Indicator.LegendTextProperty, value); } }
        [DXTypedStyleDescription(typeof(Indicator), "LegendText"), Category("Presentation")]
        public System.Windows.Markup.MarkupExtension LegendText_Source { get { return GetSource_(Indicator.LegendTextProperty); } set { SetSource(Indicator.LegendTextProperty, value); } }
        /// <summary>
        /// The property and its type share the name LineStyle. The generic argument of GetValue
        /// still refers to the type, so the getter returns the value stored in
        /// Indicator.LineStyleProperty.
        /// </summary>
        [DXTypedStyleDescription(typeof(Indicator), "LineStyle"), Category("Presentation")]
        public LineStyle LineStyle { get { return GetValue<LineStyle>(Indicator.LineStyleProperty, typeof(Indicator)); } set { SetValue(Indicator.LineStyleProperty, value); } }
        [DXTypedStyleDescription(typeof(Indicator), "LineStyle"), Category("Presentation")]
        public System.Windows.Markup.MarkupExtension LineStyle_Source { get { return GetSource_(Indicator.LineStyleProperty); } set { SetSource(Indicator.LineStyleProperty, value); } }
        /// <summary>
        /// ShowInLegend and Visible below are independent booleans. This class does not tie legend
        /// display to visibility.
        /// </summary>
        [DXTypedStyleDescription(typeof(Indicator), "ShowInLegend"), Category("Behavior")]
        public bool ShowInLegend { get { return GetValue<bool>(Indicator.ShowInLegendProperty, typeof(Indicator)); } set { SetValue(Indicator.ShowInLegendProperty, value); } }
        [DXTypedStyleDescription(typeof(Indicator), "ShowInLegend"), Category("Behavior")]
        public System.Windows.Markup.MarkupExtension ShowInLegend_Source { get { return GetSource_(Indicator.ShowInLegendProperty); } set { SetSource(Indicator.ShowInLegendProperty, value); } }
        [DXTypedStyleDescription(typeof(Indicator), "Visible"), Category("Behavior")]
        public bool Visible { get { return GetValue<bool>(Indicator.VisibleProperty, typeof(Indicator)); } set { SetValue(Indicator.VisibleProperty, value); } }
        [DXTypedStyleDescription(typeof(Indicator), "Visible"), Category("Behavior")]
        public System.Windows.Markup.MarkupExtension Visible_Source { get { return GetSource_(Indicator.VisibleProperty); } set { SetSource(Indicator.VisibleProperty, value); } }
	}
	/// <summary>
	/// Trigger-side counterpart of IndicatorStyle. It has the same Indicator dependency properties
	/// and the same attributes, but no _Source companions and no GetTargetType override, so markup
	/// extensions cannot be assigned through these typed members.
	/// </summary>
	public class IndicatorTriggerExtension: ChartElementTriggerExtension {
		/// <summary>
		/// The getters and setters match IndicatorStyle member for member. A change to a property's
		/// type, dependency property or attributes there needs the same change here, or styles and
		/// triggers will diverge.
		/// </summary>
		[DXTypedStyleDescription(typeof(Indicator), "Animation"), Category("Animation")]
		public IndicatorAnimationBase Animation { get { return GetValue<IndicatorAnimationBase>(Indicator.AnimationProperty, typeof(Indicator)); } set { SetValue(Indicator.AnimationProperty, value); } }
		[DXTypedStyleDescription(typeof(Indicator), "AnimationAutoStartMode"), Category("Animation")]
		public AnimationAutoStartMode AnimationAutoStartMode { get { return GetValue<AnimationAutoStartMode>(Indicator.AnimationAutoStartModeProperty, typeof(Indicator)); } set { SetValue(Indicator.AnimationAutoStartModeProperty, value); } }
		[DXTypedStyleDescription(typeof(Indicator), "Brush"), Category("Brushes")]
		public Brush Brush { get { return GetValue<Brush>(Indicator.BrushProperty, typeof(Indicator)); } set { SetValue(Indicator.BrushProperty, value); } }
		[DXTypedStyleDescription(typeof(Indicator), "CheckableInLegend"), Category("Behavior")]
		public bool CheckableInLegend { get { return GetValue<bool>(Indicator.CheckableInLegendProperty, typeof(Indicator)); } set { SetValue(Indicator.CheckableInLegendProperty, value); } }
		[DXTypedStyleDescription(typeof(Indicator), "CheckedInLegend"), Category("Behavior")]
		public bool CheckedInLegend { get { return GetValue<bool>(Indicator.CheckedInLegendProperty, typeof(Indicator)); } set { SetValue(Indicator.CheckedInLegendProperty, value); } }
		[DXTypedStyleDescription(typeof(Indicator), "Legend"), Category("Presentation")]
		public object Legend { get { return GetValue<object>(Indicator.LegendProperty, typeof(Indicator)); } set { SetValue(Indicator.LegendProperty, value); } }
		[DXTypedStyleDescription(typeof(Indicator), "LegendMarkerTemplate"), Category("Presentation")]
		public DataTemplate LegendMarkerTemplate { get { return GetValue<DataTemplate>(Indicator.LegendMarkerTemplateProperty, typeof(Indicator)); } set { SetValue(Indicator.LegendMarkerTemplateProperty, value); } }
		[DXTypedStyleDescription(typeof(Indicator), "LegendText"), Category("Presentation")]
		public string LegendText { get { return GetValue<string>(Indicator.LegendTextProperty, typeof(Indicator)); } set { SetValue(Indicator.LegendTextProperty, value); } }
		[DXTypedStyleDescription(typeof(Indicator), "LineStyle"), Category("Presentation")]
		public LineStyle LineStyle { get { return GetValue<LineStyle>(Indicator.LineStyleProperty, typeof(Indicator)); } set { SetValue(Indicator.LineStyleProperty, value); } }
		[DXTypedStyleDescription(typeof(Indicator), "ShowInLegend"), Category("Behavior")]
		public bool ShowInLegend { get { return GetValue<bool>(Indicator.ShowInLegendProperty, typeof(Indicator)); } set { SetValue(Indicator.ShowInLegendProperty, value); } }
		[DXTypedStyleDescription(typeof(Indicator), "Visible"), Category("Behavior")]
		public bool Visible { get { return GetValue<bool>(Indicator.VisibleProperty, typeof(Indicator)); } set { SetValue(Indicator.VisibleProperty, value); } }
	}
	/// <summary>
	/// Adds the Bollinger band settings on top of every inherited indicator property. For example,
	/// setting PointsCount to 20 calls SetValue(BollingerBands.PointsCountProperty, 20), while an
	/// inherited member such as Brush still writes Indicator.BrushProperty.
	/// </summary>
	public class BollingerBandsStyle: IndicatorStyle {
		/// <summary>
		/// Overrides IndicatorStyle's override so that this style reports BollingerBands as its
		/// target rather than Indicator.
		/// </summary>
		protected override Type GetTargetType() { return typeof(BollingerBands); }
		/// <summary>
		/// PointsCount is an int passed straight to SetValue, and this class sets no lower bound.
		/// Zero or negative counts reach the dependency property unchanged.
		/// </summary>
		[DXTypedStyleDescription(typeof(BollingerBands), "PointsCount"), Category("Behavior")]
		public int PointsCount { get { return GetValue<int>(BollingerBands.PointsCountProperty, typeof(BollingerBands)); } set { SetValue(BollingerBands.PointsCountProperty, value); } }
		[DXTypedStyleDescription(typeof(BollingerBands), "PointsCount"), Category("Behavior")]
		public System.Windows.Markup.MarkupExtension PointsCount_Source { get { return GetSource_(BollingerBands.PointsCountProperty); } set { SetSource(BollingerBands.PointsCountProperty, value); } }
		/// <summary>
		/// This class does not check the multiplier for NaN, infinity or negative values. It
		/// forwards the double exactly as assigned.
		/// </summary>
		[DXTypedStyleDescription(typeof(BollingerBands), "StandardDeviationMultiplier"), Category("Behavior")]
		public double StandardDeviationMultiplier { get { return GetValue<double>(BollingerBands.StandardDeviationMultiplierProperty, typeof(BollingerBands)); } set { SetValue(BollingerBands.StandardDeviationMultiplierProperty, value); } }
		[DXTypedStyleDescription(typeof(BollingerBands), "StandardDeviationMultiplier"), Category("Behavior")]
		public System.Windows.Markup.MarkupExtension StandardDeviationMultiplier_Source { get { return GetSource_(BollingerBands.StandardDeviationMultiplierProperty); } set { SetSource(BollingerBands.StandardDeviationMultiplierProperty, value); } }
		/// <summary>
		/// ValueLevel selects which level of a point's value feeds the bands. It is stored through
		/// BollingerBands.ValueLevelProperty like the other band settings.
		/// </summary>
		[DXTypedStyleDescription(typeof(BollingerBands), "ValueLevel"), Category("Behavior")]
		public ValueLevel ValueLevel { get { return GetValue<ValueLevel>(BollingerBands.ValueLevelProperty, typeof(BollingerBands)); } set { SetValue(BollingerBands.ValueLevelProperty, value); } }
		[DXTypedStyleDescription(typeof(BollingerBands), "ValueLevel"), Category("Behavior")]
		public System.Windows.Markup.MarkupExtension ValueLevel_Source { get { return GetSource_(BollingerBands.ValueLevelProperty); } set { SetSource(BollingerBands.ValueLevelProperty, value); } }
	}
	/// <summary>
	/// Inherits all indicator trigger members from IndicatorTriggerExtension. It adds the three
	/// Bollinger band values, each writing the same dependency property as its counterpart in
	/// BollingerBandsStyle.
	/// </summary>
	public class BollingerBandsTriggerExtension: IndicatorTriggerExtension {
		[DXTypedStyleDescription(typeof(BollingerBands), "PointsCount"), Category("Behavior")]
		public int PointsCount { get { return GetValue<int>(BollingerBands.PointsCountProperty, typeof(BollingerBands)); } set { SetValue(BollingerBands.PointsCountProperty, value); } }
		[DXTypedStyleDescription(typeof(BollingerBands), "StandardDeviationMultiplier"), Category("Behavior")]
		public double StandardDeviationMultiplier { get { return GetValue<double>(BollingerBands.StandardDeviationMultiplierProperty, typeof(BollingerBands)); } set { SetValue(BollingerBands.StandardDeviationMultiplierProperty, value); } }
		[DXTypedStyleDescription(typeof(BollingerBands), "ValueLevel"), Category("Behavior")]
		public ValueLevel ValueLevel { get { return GetValue<ValueLevel>(BollingerBands.ValueLevelProperty, typeof(BollingerBands)); } set { SetValue(BollingerBands.ValueLevelProperty, value); } }
	}
	/// <summary>
	/// Shared base for the five error bar styles below. It adds direction and end style, which
	/// every derived error bar style inherits along with the indicator properties.
	/// </summary>
	public class ErrorBarsStyle: IndicatorStyle {
		/// <summary>
		/// Each concrete error bar style overrides this again, so ErrorBars is reported only when
		/// this class itself is the style in use.
		/// </summary>
		protected override Type GetTargetType() { return typeof(ErrorBars); }
		/// <summary>
		/// Direction and EndStyle are both grouped under Appearance, apart from the Behavior and
		/// Data groups that the numeric and data-member settings of the subclasses use.
		/// </summary>
		[DXTypedStyleDescription(typeof(ErrorBars), "Direction"), Category("Appearance")]
		public ErrorBarDirection Direction { get { return GetValue<ErrorBarDirection>(ErrorBars.DirectionProperty, typeof(ErrorBars)); } set { SetValue(ErrorBars.DirectionProperty, value); } }
		[DXTypedStyleDescription(typeof(ErrorBars), "Direction"), Category("Appearance")]
		public System.Windows.Markup.MarkupExtension Direction_Source { get { return GetSource_(ErrorBars.DirectionProperty); } set { SetSource(ErrorBars.DirectionProperty, value); } }
		[DXTypedStyleDescription(typeof(ErrorBars), "EndStyle"), Category("Appearance")]
		public ErrorBarEndStyle EndStyle { get { return GetValue<ErrorBarEndStyle>(ErrorBars.EndStyleProperty, typeof(ErrorBars)); } set { SetValue(ErrorBars.EndStyleProperty, value); } }
		[DXTypedStyleDescription(typeof(ErrorBars), "EndStyle"), Category("Appearance")]
		public System.Windows.Markup.MarkupExtension EndStyle_Source { get { return GetSource_(ErrorBars.EndStyleProperty); } set { SetSource(ErrorBars.EndStyleProperty, value); } }
	}
	/// <summary>
	/// Trigger counterpart of ErrorBarsStyle. It adds the two appearance values to the indicator
	/// trigger members and serves as the base of every error bar trigger extension below.
	/// </summary>
	public class ErrorBarsTriggerExtension: IndicatorTriggerExtension {
		[DXTypedStyleDescription(typeof(ErrorBars), "Direction"), Category("Appearance")]
		public ErrorBarDirection Direction { get { return GetValue<ErrorBarDirection>(ErrorBars.DirectionProperty, typeof(ErrorBars)); } set { SetValue(ErrorBars.DirectionProperty, value); } }
		[DXTypedStyleDescription(typeof(ErrorBars), "EndStyle"), Category("Appearance")]
		public ErrorBarEndStyle EndStyle { get { return GetValue<ErrorBarEndStyle>(ErrorBars.EndStyleProperty, typeof(ErrorBars)); } set { SetValue(ErrorBars.EndStyleProperty, value); } }
	}
	/// <summary>
	/// Error amounts are named by data member strings rather than given as numbers. The strings are
	/// stored as given, with no check here that they name an existing member, and null or empty
	/// values pass through.
	/// </summary>
	public class DataSourceBasedErrorBarsStyle: ErrorBarsStyle {
		protected override Type GetTargetType() { return typeof(DataSourceBasedErrorBars); }
		/// <summary>
		/// The negative and positive data members are independent. One side can be named while the
		/// other stays at whatever the dependency property holds.
		/// </summary>
		[DXTypedStyleDescription(typeof(DataSourceBasedErrorBars), "NegativeErrorDataMember"), Category("Data")]
		public string NegativeErrorDataMember { get { return GetValue<string>(DataSourceBasedErrorBars.NegativeErrorDataMemberProperty, typeof(DataSourceBasedErrorBars)); } set { SetValue(DataSourceBasedErrorBars.NegativeErrorDataMemberProperty, value); } }
		[DXTypedStyleDescription(typeof(DataSourceBasedErrorBars), "NegativeErrorDataMember"), Category("Data")]
		public System.Windows.Markup.MarkupExtension NegativeErrorDataMember_Source { get { return GetSource_(DataSourceBasedErrorBars.NegativeErrorDataMemberProperty); } set { SetSource(DataSourceBasedErrorBars.NegativeErrorDataMemberProperty, value); } }
		[DXTypedStyleDescription(typeof(DataSourceBasedErrorBars), "PositiveErrorDataMember"), Category("Data")]
		public string PositiveErrorDataMember { get { return GetValue<string>(DataSourceBasedErrorBars.PositiveErrorDataMemberProperty, typeof(DataSourceBasedErrorBars)); } set { SetValue(DataSourceBasedErrorBars.PositiveErrorDataMemberProperty, value); } }
		[DXTypedStyleDescription(typeof(DataSourceBasedErrorBars), "PositiveErrorDataMember"), Category("Data")]
		public System.Windows.Markup.MarkupExtension PositiveErrorDataMember_Source { get { return GetSource_(DataSourceBasedErrorBars.PositiveErrorDataMemberProperty); } set { SetSource(DataSourceBasedErrorBars.PositiveErrorDataMemberProperty, value); } }
	}
	/// <summary>
	/// Mirrors DataSourceBasedErrorBarsStyle's two data member strings for triggers, on top of the
	/// inherited error bar and indicator members.
	/// </summary>
	public class DataSourceBasedErrorBarsTriggerExtension: ErrorBarsTriggerExtension {
		[DXTypedStyleDescription(typeof(DataSourceBasedErrorBars), "NegativeErrorDataMember"), Category("Data")]
		public string NegativeErrorDataMember { get { return GetValue<string>(DataSourceBasedErrorBars.NegativeErrorDataMemberProperty, typeof(DataSourceBasedErrorBars)); } set { SetValue(DataSourceBasedErrorBars.NegativeErrorDataMemberProperty, value); } }
		[DXTypedStyleDescription(typeof(DataSourceBasedErrorBars), "PositiveErrorDataMember"), Category("Data")]
		public string PositiveErrorDataMember { get { return GetValue<string>(DataSourceBasedErrorBars.PositiveErrorDataMemberProperty, typeof(DataSourceBasedErrorBars)); } set { SetValue(DataSourceBasedErrorBars.PositiveErrorDataMemberProperty, value); } }
	}
	/// <summary>
	/// Fixed numeric error amounts. NegativeError and PositiveError are separate doubles, so an
	/// asymmetric bar such as 2 below and 5 above results from setting them to 2 and 5.
	/// </summary>
	public class FixedValueErrorBarsStyle: ErrorBarsStyle {
		protected override Type GetTargetType() { return typeof(FixedValueErrorBars); }
		/// <summary>
		/// This class neither checks the sign nor the finiteness of the amount. Any double assigned
		/// here goes straight to SetValue.
		/// </summary>
		[DXTypedStyleDescription(typeof(FixedValueErrorBars), "NegativeError"), Category("Behavior")]
		public double NegativeError { get { return GetValue<double>(FixedValueErrorBars.NegativeErrorProperty, typeof(FixedValueErrorBars)); } set { SetValue(FixedValueErrorBars.NegativeErrorProperty, value); } }
		[DXTypedStyleDescription(typeof(FixedValueErrorBars), "NegativeError"), Category("Behavior")]
		public System.Windows.Markup.MarkupExtension NegativeError_Source { get { return GetSource_(FixedValueErrorBars.NegativeErrorProperty); } set { SetSource(FixedValueErrorBars.NegativeErrorProperty, value); } }
		[DXTypedStyleDescription(typeof(FixedValueErrorBars), "PositiveError"), Category("Behavior")]
		public double PositiveError { get { return GetValue<double>(FixedValueErrorBars.PositiveErrorProperty, typeof(FixedValueErrorBars)); } set { SetValue(FixedValueErrorBars.PositiveErrorProperty, value); } }
		[DXTypedStyleDescription(typeof(FixedValueErrorBars), "PositiveError"), Category("Behavior")]
		public System.Windows.Markup.MarkupExtension PositiveError_Source { get { return GetSource_(FixedValueErrorBars.PositiveErrorProperty); } set { SetSource(FixedValueErrorBars.PositiveErrorProperty, value); } }
	}
	/// <summary>
	/// Trigger counterpart of FixedValueErrorBarsStyle. It carries the same two doubles and writes
	/// the same dependency properties.
	/// </summary>
	public class FixedValueErrorBarsTriggerExtension: ErrorBarsTriggerExtension {
		[DXTypedStyleDescription(typeof(FixedValueErrorBars), "NegativeError"), Category("Behavior")]
		public double NegativeError { get { return GetValue<double>(FixedValueErrorBars.NegativeErrorProperty, typeof(FixedValueErrorBars)); } set { SetValue(FixedValueErrorBars.NegativeErrorProperty, value); } }
		[DXTypedStyleDescription(typeof(FixedValueErrorBars), "PositiveError"), Category("Behavior")]
		public double PositiveError { get { return GetValue<double>(FixedValueErrorBars.PositiveErrorProperty, typeof(FixedValueErrorBars)); } set { SetValue(FixedValueErrorBars.PositiveErrorProperty, value); } }
	}
	/// <summary>
	/// Percentage-based error bars. Percent passes unchanged to the dependency property; this class
	/// neither scales nor bounds it, so 150 is stored as 150.
	/// </summary>
	public class PercentageErrorBarsStyle: ErrorBarsStyle {
		protected override Type GetTargetType() { return typeof(PercentageErrorBars); }
		[DXTypedStyleDescription(typeof(PercentageErrorBars), "Percent"), Category("Behavior")]
		public double Percent { get { return GetValue<double>(PercentageErrorBars.PercentProperty, typeof(PercentageErrorBars)); } set { SetValue(PercentageErrorBars.PercentProperty, value); } }
		[DXTypedStyleDescription(typeof(PercentageErrorBars), "Percent"), Category("Behavior")]
		public System.Windows.Markup.MarkupExtension Percent_Source { get { return GetSource_(PercentageErrorBars.PercentProperty); } set { SetSource(PercentageErrorBars.PercentProperty, value); } }
	}
	/// <summary>
	/// Trigger counterpart of PercentageErrorBarsStyle, with the single Percent value and no
	/// _Source companion.
	/// </summary>
	public class PercentageErrorBarsTriggerExtension: ErrorBarsTriggerExtension {
		[DXTypedStyleDescription(typeof(PercentageErrorBars), "Percent"), Category("Behavior")]
		public double Percent { get { return GetValue<double>(PercentageErrorBars.PercentProperty, typeof(PercentageErrorBars)); } set { SetValue(PercentageErrorBars.PercentProperty, value); } }
	}
	/// <summary>
	/// Standard deviation based error bars. Multiplier is the only added setting, and all others
	/// come from ErrorBarsStyle and IndicatorStyle.
	/// </summary>
	public class StandardDeviationErrorBarsStyle: ErrorBarsStyle {
		protected override Type GetTargetType() { return typeof(StandardDeviationErrorBars); }
		/// <summary>
		/// The multiplier is forwarded as given. Zero, negative or NaN values are not intercepted
		/// by this class.
		/// </summary>
		[DXTypedStyleDescription(typeof(StandardDeviationErrorBars), "Multiplier"), Category("Behavior")]
		public double Multiplier { get { return GetValue<double>(StandardDeviationErrorBars.MultiplierProperty, typeof(StandardDeviationErrorBars)); } set { SetValue(StandardDeviationErrorBars.MultiplierProperty, value); } }
		[DXTypedStyleDescription(typeof(StandardDeviationErrorBars), "Multiplier"), Category("Behavior")]
		public System.Windows.Markup.MarkupExtension Multiplier_Source { get { return GetSource_(StandardDeviationErrorBars.MultiplierProperty); } set { SetSource(StandardDeviationErrorBars.MultiplierProperty, value); } }
	}
	/// <summary>
	/// Trigger counterpart of StandardDeviationErrorBarsStyle, writing
	/// StandardDeviationErrorBars.MultiplierProperty.
	/// </summary>
	public class StandardDeviationErrorBarsTriggerExtension: ErrorBarsTriggerExtension {
		[DXTypedStyleDescription(typeof(StandardDeviationErrorBars), "Multiplier"), Category("Behavior")]
		public double Multiplier { get { return GetValue<double>(StandardDeviationErrorBars.MultiplierProperty, typeof(StandardDeviationErrorBars)); } set { SetValue(StandardDeviationErrorBars.MultiplierProperty, value); } }
	}
	/// <summary>
	/// Declares no properties of its own. It only narrows GetTargetType to StandardErrorBars, so
	/// the style exposes exactly the error bar and indicator settings it inherits.
	/// </summary>
	public class StandardErrorBarsStyle: ErrorBarsStyle {
		protected override Type GetTargetType() { return typeof(StandardErrorBars); }
	}
	/// <summary>
	/// Declares nothing, so its typed members are exactly those of ErrorBarsTriggerExtension and
	/// IndicatorTriggerExtension under a type specific to StandardErrorBars.
	/// </summary>
	public class StandardErrorBarsTriggerExtension: ErrorBarsTriggerExtension {
	}
}
