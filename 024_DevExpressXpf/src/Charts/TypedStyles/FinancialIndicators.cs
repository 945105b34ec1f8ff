/*
 * Typed style wrappers for financial indicators: moving averages, the regression line and
 * separate-pane indicators that take point counts. Each Style class names its indicator through
 * GetTargetType and exposes that indicator's own dependency properties as typed properties with
 * MarkupExtension _Source twins. Each TriggerExtension repeats only the value properties its style
 * adds. The six point-count styles share SeparatePaneIndicatorWithPointsStyle as their base, but
 * each declares its own count properties, read through its own indicator's dependency property
 * fields. Values pass straight to SetValue with no checks in this file.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using System.Windows.Threading;
using DevExpress.Xpf.Charts.FinancialIndicators;
using DevExpress.Xpf.Charts.Indicators.Extended;
using DevExpress.Xpf.TypedStyles;
namespace DevExpress.Xpf.Charts.TypedStyles {
	/// <summary>
	/// The four moving-average styles add nothing but a target type; anything they expose comes
	/// from MovingAverageStyle.
	/// </summary>
	public class ExponentialMovingAverageStyle : MovingAverageStyle {
		protected override Type GetTargetType() {
			return typeof(ExponentialMovingAverage);
		}
	}
	/// <summary>
	/// Empty trigger counterpart; like the other moving-average trigger extensions, it relies
	/// entirely on MovingAverageTriggerExtension.
	/// </summary>
	public class ExponentialMovingAverageTriggerExtension : MovingAverageTriggerExtension {
	}
	public class SimpleMovingAverageStyle : MovingAverageStyle {
		protected override Type GetTargetType() {
			return typeof(SimpleMovingAverage);
		}
	}
	public class SimpleMovingAverageTriggerExtension : MovingAverageTriggerExtension {
	}
	public class TriangularMovingAverageStyle : MovingAverageStyle {
		protected override Type GetTargetType() {
			return typeof(TriangularMovingAverage);
		}
	}
	public class TriangularMovingAverageTriggerExtension : MovingAverageTriggerExtension {
	}
	public class WeightedMovingAverageStyle : MovingAverageStyle {
		protected override Type GetTargetType() {
			return typeof(WeightedMovingAverage);
		}
	}
	public class WeightedMovingAverageTriggerExtension : MovingAverageTriggerExtension {
	}
	/// <summary>
	/// Derives straight from IndicatorStyle rather than from a separate-pane base, and ValueLevel
	/// is the only property this class declares.
	/// </summary>
	public class RegressionLineStyle : IndicatorStyle {
		protected override Type GetTargetType() {
			return typeof(RegressionLine);
		}
		[Category("Behavior")]
		[DXTypedStyleDescription(typeof(RegressionLine), "ValueLevel")]
		public ValueLevel ValueLevel {
			// Read through RegressionLine.ValueLevelProperty with RegressionLine as the declaring
			// type; DetrendedPriceOscillatorStyle reaches its own ValueLevel through
			// DetrendedPriceOscillator instead.
			get { return this.GetValue<ValueLevel>(RegressionLine.ValueLevelProperty, typeof(RegressionLine)); }
			set { SetValue(RegressionLine.ValueLevelProperty, value); }
		}
		[Category("Behavior")]
		[DXTypedStyleDescription(typeof(RegressionLine), "ValueLevel")]
		public MarkupExtension ValueLevel_Source {
			get { return GetSource_(RegressionLine.ValueLevelProperty); }
			// Writes a MarkupExtension for RegressionLine.ValueLevelProperty, the same key that
			// the ValueLevel setter writes a plain value to.
			set { SetSource(RegressionLine.ValueLevelProperty, value); }
		}
	}
	/// <summary>
	/// Trigger version of ValueLevel, without a _Source twin, read the same way as the style's
	/// property.
	/// </summary>
	public class RegressionLineTriggerExtension : IndicatorTriggerExtension {
		[Category("Behavior")]
		[DXTypedStyleDescription(typeof(RegressionLine), "ValueLevel")]
		public ValueLevel ValueLevel {
			get { return this.GetValue<ValueLevel>(RegressionLine.ValueLevelProperty, typeof(RegressionLine)); }
			set { SetValue(RegressionLine.ValueLevelProperty, value); }
		}
	}
	/// <summary>
	/// Common base for WilliamsRStyle, MassIndexStyle, CommodityChannelIndexStyle,
	/// ChaikinsVolatilityStyle, AverageTrueRangeStyle and DetrendedPriceOscillatorStyle. It
	/// declares no properties, so PointsCount is not shared here and each subclass declares its
	/// own.
	/// </summary>
	public class SeparatePaneIndicatorWithPointsStyle : SeparatePaneIndicatorStyle {
		protected override Type GetTargetType() {
			return typeof(SeparatePaneIndicatorWithPoints);
		}
	}
	/// <summary>
	/// Base of the point-count trigger extensions; it is empty in the same way as its style
	/// counterpart.
	/// </summary>
	public class SeparatePaneIndicatorWithPointsTriggerExtension : SeparatePaneIndicatorTriggerExtension {
	}
	public class WilliamsRStyle : SeparatePaneIndicatorWithPointsStyle {
		protected override Type GetTargetType() {
			return typeof(WilliamsR);
		}
		[Category("Behavior")]
		[DXTypedStyleDescription(typeof(WilliamsR), "PointsCount")]
		public int PointsCount {
			// The int goes to SetValue without a range check, so this setter does not reject zero
			// or negative counts.
			get { return this.GetValue<int>(WilliamsR.PointsCountProperty, typeof(WilliamsR)); }
			set { SetValue(WilliamsR.PointsCountProperty, value); }
		}
		[Category("Behavior")]
		[DXTypedStyleDescription(typeof(WilliamsR), "PointsCount")]
		public MarkupExtension PointsCount_Source {
			// Shares WilliamsR.PointsCountProperty with PointsCount, so assigning a markup
			// extension here targets the same dependency property as assigning an int above.
			get { return GetSource_(WilliamsR.PointsCountProperty); }
			set { SetSource(WilliamsR.PointsCountProperty, value); }
		}
	}
	public class WilliamsRTriggerExtension : SeparatePaneIndicatorWithPointsTriggerExtension {
		[Category("Behavior")]
		[DXTypedStyleDescription(typeof(WilliamsR), "PointsCount")]
		public int PointsCount {
			get { return this.GetValue<int>(WilliamsR.PointsCountProperty, typeof(WilliamsR)); }
			set { SetValue(WilliamsR.PointsCountProperty, value); }
		}
	}
	/// <summary>
	/// Declares two separate counts instead of a single PointsCount, each with its own dependency
	/// property and _Source twin.
	/// </summary>
	public class MassIndexStyle : SeparatePaneIndicatorWithPointsStyle {
		protected override Type GetTargetType() {
			return typeof(MassIndex);
		}
		[Category("Behavior")]
		[DXTypedStyleDescription(typeof(MassIndex), "MovingAveragePointsCount")]
		public int MovingAveragePointsCount {
			get { return this.GetValue<int>(MassIndex.MovingAveragePointsCountProperty, typeof(MassIndex)); }
			// Writes only MovingAveragePointsCountProperty; SumPointsCount is set independently
			// through its own key.
			set { SetValue(MassIndex.MovingAveragePointsCountProperty, value); }
		}
		[Category("Behavior")]
		[DXTypedStyleDescription(typeof(MassIndex), "MovingAveragePointsCount")]
		public MarkupExtension MovingAveragePointsCount_Source {
			get { return GetSource_(MassIndex.MovingAveragePointsCountProperty); }
			set { SetSource(MassIndex.MovingAveragePointsCountProperty, value); }
		}
		[Category("Behavior")]
		[DXTypedStyleDescription(typeof(MassIndex), "SumPointsCount")]
		public int SumPointsCount {
			get { return this.GetValue<int>(MassIndex.SumPointsCountProperty, typeof(MassIndex)); }
			// Like MovingAveragePointsCount, this value is passed to SetValue unchecked.
			set { SetValue(MassIndex.SumPointsCountProperty, value); }
		}
		[Category("Behavior")]
		[DXTypedStyleDescription(typeof(MassIndex), "SumPointsCount")]
		public MarkupExtension SumPointsCount_Source {
			get { return GetSource_(MassIndex.SumPointsCountProperty); }
			set { SetSource(MassIndex.SumPointsCountProperty, value); }
		}
	}
	/// <summary>
	/// Mirrors both MassIndex counts for triggers, read through the same two dependency property
	/// fields as MassIndexStyle.
	/// </summary>
	public class MassIndexTriggerExtension : SeparatePaneIndicatorWithPointsTriggerExtension {
		[Category("Behavior")]
		[DXTypedStyleDescription(typeof(MassIndex), "MovingAveragePointsCount")]
		public int MovingAveragePointsCount {
			get { return this.GetValue<int>(MassIndex.MovingAveragePointsCountProperty, typeof(MassIndex)); }
			set { SetValue(MassIndex.MovingAveragePointsCountProperty, value); }
		}
		[Category("Behavior")]
		[DXTypedStyleDescription(typeof(MassIndex), "SumPointsCount")]
		public int SumPointsCount {
			get { return this.GetValue<int>(MassIndex.SumPointsCountProperty, typeof(MassIndex)); }
			set { SetValue(MassIndex.SumPointsCountProperty, value); }
		}
	}
	public class CommodityChannelIndexStyle : SeparatePaneIndicatorWithPointsStyle {
		protected override Type GetTargetType() {
			return typeof(CommodityChannelIndex);
		}
		[Category("Behavior")]
		[DXTypedStyleDescription(typeof(CommodityChannelIndex), "PointsCount")]
		public int PointsCount {
			// Reached through CommodityChannelIndex.PointsCountProperty and typed by
			// CommodityChannelIndex, rather than through any member of the shared base.
			get { return this.GetValue<int>(CommodityChannelIndex.PointsCountProperty, typeof(CommodityChannelIndex)); }
			set { SetValue(CommodityChannelIndex.PointsCountProperty, value); }
		}
		[Category("Behavior")]
		[DXTypedStyleDescription(typeof(CommodityChannelIndex), "PointsCount")]
		public MarkupExtension PointsCount_Source {
			get { return GetSource_(CommodityChannelIndex.PointsCountProperty); }
			set { SetSource(CommodityChannelIndex.PointsCountProperty, value); }
		}
	}
	/// <summary>
	/// Trigger copy of CommodityChannelIndex's PointsCount; like the other point-count trigger
	/// extensions, it omits the _Source member.
	/// </summary>
	public class CommodityChannelIndexTriggerExtension : SeparatePaneIndicatorWithPointsTriggerExtension {
		[Category("Behavior")]
		[DXTypedStyleDescription(typeof(CommodityChannelIndex), "PointsCount")]
		public int PointsCount {
			get { return this.GetValue<int>(CommodityChannelIndex.PointsCountProperty, typeof(CommodityChannelIndex)); }
			set { SetValue(CommodityChannelIndex.PointsCountProperty, value); }
		}
	}
	public class ChaikinsVolatilityStyle : SeparatePaneIndicatorWithPointsStyle {
		protected override Type GetTargetType() {
			return typeof(ChaikinsVolatility);
		}
		[Category("Behavior")]
		[DXTypedStyleDescription(typeof(ChaikinsVolatility), "PointsCount")]
		public int PointsCount {
			// ChaikinsVolatility is passed as the declaring type, matching the class whose
			// PointsCountProperty is used.
			get { return this.GetValue<int>(ChaikinsVolatility.PointsCountProperty, typeof(ChaikinsVolatility)); }
			set { SetValue(ChaikinsVolatility.PointsCountProperty, value); }
		}
		[Category("Behavior")]
		[DXTypedStyleDescription(typeof(ChaikinsVolatility), "PointsCount")]
		public MarkupExtension PointsCount_Source {
			get { return GetSource_(ChaikinsVolatility.PointsCountProperty); }
			set { SetSource(ChaikinsVolatility.PointsCountProperty, value); }
		}
	}
	/// <summary>
	/// Derives from the point-count trigger base, not from ChaikinsVolatilityStyle, so PointsCount
	/// is the only member it adds.
	/// </summary>
	public class ChaikinsVolatilityTriggerExtension : SeparatePaneIndicatorWithPointsTriggerExtension {
		[Category("Behavior")]
		[DXTypedStyleDescription(typeof(ChaikinsVolatility), "PointsCount")]
		public int PointsCount {
			get { return this.GetValue<int>(ChaikinsVolatility.PointsCountProperty, typeof(ChaikinsVolatility)); }
			set { SetValue(ChaikinsVolatility.PointsCountProperty, value); }
		}
	}
	public class AverageTrueRangeStyle : SeparatePaneIndicatorWithPointsStyle {
		protected override Type GetTargetType() {
			return typeof(AverageTrueRange);
		}
		[Category("Behavior")]
		[DXTypedStyleDescription(typeof(AverageTrueRange), "PointsCount")]
		public int PointsCount {
			// Same shape as the other PointsCount members, reached through AverageTrueRange's
			// field; no range check is applied before SetValue.
			get { return this.GetValue<int>(AverageTrueRange.PointsCountProperty, typeof(AverageTrueRange)); }
			set { SetValue(AverageTrueRange.PointsCountProperty, value); }
		}
		[Category("Behavior")]
		[DXTypedStyleDescription(typeof(AverageTrueRange), "PointsCount")]
		public MarkupExtension PointsCount_Source {
			get { return GetSource_(AverageTrueRange.PointsCountProperty); }
			set { SetSource(AverageTrueRange.PointsCountProperty, value); }
		}
	}
	public class AverageTrueRangeTriggerExtension : SeparatePaneIndicatorWithPointsTriggerExtension {
		[Category("Behavior")]
		[DXTypedStyleDescription(typeof(AverageTrueRange), "PointsCount")]
		public int PointsCount {
			get { return this.GetValue<int>(AverageTrueRange.PointsCountProperty, typeof(AverageTrueRange)); }
			set { SetValue(AverageTrueRange.PointsCountProperty, value); }
		}
	}
	/// <summary>
	/// The only style here that combines a point count with a ValueLevel; both are read through
	/// DetrendedPriceOscillator's own fields, not through those of RegressionLine.
	/// </summary>
	public class DetrendedPriceOscillatorStyle : SeparatePaneIndicatorWithPointsStyle {
		protected override Type GetTargetType() {
			return typeof(DetrendedPriceOscillator);
		}
		[Category("Behavior")]
		[DXTypedStyleDescription(typeof(DetrendedPriceOscillator), "PointsCount")]
		public int PointsCount {
			get { return this.GetValue<int>(DetrendedPriceOscillator.PointsCountProperty, typeof(DetrendedPriceOscillator)); }
			set { SetValue(DetrendedPriceOscillator.PointsCountProperty, value); }
		}
		[Category("Behavior")]
		[DXTypedStyleDescription(typeof(DetrendedPriceOscillator), "PointsCount")]
		public MarkupExtension PointsCount_Source {
			get { return GetSource_(DetrendedPriceOscillator.PointsCountProperty); }
			set { SetSource(DetrendedPriceOscillator.PointsCountProperty, value); }
		}
		[Category("Behavior")]
		[DXTypedStyleDescription(typeof(DetrendedPriceOscillator), "ValueLevel")]
		public ValueLevel ValueLevel {
			// The declaring type is DetrendedPriceOscillator, even though RegressionLineStyle has
			// a ValueLevel property of the same type.
			get { return this.GetValue<ValueLevel>(DetrendedPriceOscillator.ValueLevelProperty, typeof(DetrendedPriceOscillator)); }
			set { SetValue(DetrendedPriceOscillator.ValueLevelProperty, value); }
		}
		[Category("Behavior")]
		[DXTypedStyleDescription(typeof(DetrendedPriceOscillator), "ValueLevel")]
		public MarkupExtension ValueLevel_Source {
			get { return GetSource_(DetrendedPriceOscillator.ValueLevelProperty); }
			// Writes a markup extension for the same ValueLevelProperty key that the ValueLevel
			// setter above uses.
			set { SetSource(DetrendedPriceOscillator.ValueLevelProperty, value); }
		}
	}
}
