/*
 * Style for 2D financial series, layered on the XY series style and inherited by the candlestick
 * style. It covers the string data-member names for open, high, low and close, the matching double
 * values, point animation, reduction options and the obsolete ValueToDisplay. Each entry has a
 * typed accessor that reads via GetValue with FinancialSeries2D as owner and writes via SetValue.
 * Each also has a _Source accessor that stores a markup extension for the same dependency property
 * through GetSource_ and SetSource. Both accessors of a pair share one property key, so changing a
 * key means changing both.
 */
using System;
using System.ComponentModel;
using System.Windows;
using DevExpress.Xpf.TypedStyles;
using System.Windows.Markup;
namespace DevExpress.Xpf.Charts.TypedStyles {
	public class FinancialSeries2DStyle : XYSeries2DStyle {
		/// <summary>
		/// The candlestick style overrides this again. The entries below keep passing
		/// typeof(FinancialSeries2D) as their owner type while the target becomes the subclass.
		/// </summary>
		protected override Type GetTargetType() { return typeof(FinancialSeries2D); }
		/// <summary>
		/// CloseValueDataMember starts the four string-typed DataMember entries, one each for
		/// close, high, low and open, all filed under Data.
		/// </summary>
		[Category("Data")]
		[DXTypedStyleDescription(typeof(FinancialSeries2D), "CloseValueDataMember")]
		public string CloseValueDataMember { get { return this.GetValue<string>(FinancialSeries2D.CloseValueDataMemberProperty, typeof(FinancialSeries2D)); } set { SetValue(FinancialSeries2D.CloseValueDataMemberProperty, value); } }
		/// <summary>
		/// Each _Source twin stores a MarkupExtension instead of a literal string, so a binding or
		/// resource reference can supply the member name. It writes through SetSource, not
		/// SetValue.
		/// </summary>
		[Category("Data")]
		[DXTypedStyleDescription(typeof(FinancialSeries2D), "CloseValueDataMember")]
		public MarkupExtension CloseValueDataMember_Source { get { return GetSource_(FinancialSeries2D.CloseValueDataMemberProperty); } set { SetSource(FinancialSeries2D.CloseValueDataMemberProperty, value); } }
		[Category("Data")]
		[DXTypedStyleDescription(typeof(FinancialSeries2D), "HighValueDataMember")]
		public string HighValueDataMember { get { return this.GetValue<string>(FinancialSeries2D.HighValueDataMemberProperty, typeof(FinancialSeries2D)); } set { SetValue(FinancialSeries2D.HighValueDataMemberProperty, value); } }
		[Category("Data")]
		[DXTypedStyleDescription(typeof(FinancialSeries2D), "HighValueDataMember")]
		public MarkupExtension HighValueDataMember_Source { get { return GetSource_(FinancialSeries2D.HighValueDataMemberProperty); } set { SetSource(FinancialSeries2D.HighValueDataMemberProperty, value); } }
		[Category("Data")]
		[DXTypedStyleDescription(typeof(FinancialSeries2D), "LowValueDataMember")]
		public string LowValueDataMember { get { return this.GetValue<string>(FinancialSeries2D.LowValueDataMemberProperty, typeof(FinancialSeries2D)); } set { SetValue(FinancialSeries2D.LowValueDataMemberProperty, value); } }
		[Category("Data")]
		[DXTypedStyleDescription(typeof(FinancialSeries2D), "LowValueDataMember")]
		public MarkupExtension LowValueDataMember_Source { get { return GetSource_(FinancialSeries2D.LowValueDataMemberProperty); } set { SetSource(FinancialSeries2D.LowValueDataMemberProperty, value); } }
		[Category("Data")]
		[DXTypedStyleDescription(typeof(FinancialSeries2D), "OpenValueDataMember")]
		public string OpenValueDataMember { get { return this.GetValue<string>(FinancialSeries2D.OpenValueDataMemberProperty, typeof(FinancialSeries2D)); } set { SetValue(FinancialSeries2D.OpenValueDataMemberProperty, value); } }
		[Category("Data")]
		[DXTypedStyleDescription(typeof(FinancialSeries2D), "OpenValueDataMember")]
		public MarkupExtension OpenValueDataMember_Source { get { return GetSource_(FinancialSeries2D.OpenValueDataMemberProperty); } set { SetSource(FinancialSeries2D.OpenValueDataMemberProperty, value); } }
		/// <summary>
		/// PointAnimation is the only Animation-category entry here and takes a
		/// Stock2DAnimationBase, so any object derived from that type can be stored.
		/// </summary>
		[Category("Animation")]
		[DXTypedStyleDescription(typeof(FinancialSeries2D), "PointAnimation")]
		public Stock2DAnimationBase PointAnimation { get { return this.GetValue<Stock2DAnimationBase>(FinancialSeries2D.PointAnimationProperty, typeof(FinancialSeries2D)); } set { SetValue(FinancialSeries2D.PointAnimationProperty, value); } }
		[Category("Animation")]
		[DXTypedStyleDescription(typeof(FinancialSeries2D), "PointAnimation")]
		public MarkupExtension PointAnimation_Source { get { return GetSource_(FinancialSeries2D.PointAnimationProperty); } set { SetSource(FinancialSeries2D.PointAnimationProperty, value); } }
		/// <summary>
		/// ReductionOptions holds a ReductionStockOptions object under Behavior; its _Source twin
		/// follows the same SetSource path as the data entries.
		/// </summary>
		[Category("Behavior")]
		[DXTypedStyleDescription(typeof(FinancialSeries2D), "ReductionOptions")]
		public ReductionStockOptions ReductionOptions { get { return this.GetValue<ReductionStockOptions>(FinancialSeries2D.ReductionOptionsProperty, typeof(FinancialSeries2D)); } set { SetValue(FinancialSeries2D.ReductionOptionsProperty, value); } }
		[Category("Behavior")]
		[DXTypedStyleDescription(typeof(FinancialSeries2D), "ReductionOptions")]
		public MarkupExtension ReductionOptions_Source { get { return GetSource_(FinancialSeries2D.ReductionOptionsProperty); } set { SetSource(FinancialSeries2D.ReductionOptionsProperty, value); } }
		/// <summary>
		/// CloseValue begins the four double-typed entries for close, high, low and open. Each is
		/// backed by a dependency property distinct from the matching DataMember one, so setting
		/// CloseValue does not touch CloseValueDataMember.
		/// </summary>
		[Category("Data")]
		[DXTypedStyleDescription(typeof(FinancialSeries2D), "CloseValue")]
		public double CloseValue { get { return this.GetValue<double>(FinancialSeries2D.CloseValueProperty, typeof(FinancialSeries2D)); } set { SetValue(FinancialSeries2D.CloseValueProperty, value); } }
		/// <summary>
		/// A markup extension here can feed the close value from elsewhere in XAML instead of
		/// fixing a literal double in the style.
		/// </summary>
		[Category("Data")]
		[DXTypedStyleDescription(typeof(FinancialSeries2D), "CloseValue")]
		public MarkupExtension CloseValue_Source { get { return GetSource_(FinancialSeries2D.CloseValueProperty); } set { SetSource(FinancialSeries2D.CloseValueProperty, value); } }
		[Category("Data")]
		[DXTypedStyleDescription(typeof(FinancialSeries2D), "HighValue")]
		public double HighValue { get { return this.GetValue<double>(FinancialSeries2D.HighValueProperty, typeof(FinancialSeries2D)); } set { SetValue(FinancialSeries2D.HighValueProperty, value); } }
		[Category("Data")]
		[DXTypedStyleDescription(typeof(FinancialSeries2D), "HighValue")]
		public MarkupExtension HighValue_Source { get { return GetSource_(FinancialSeries2D.HighValueProperty); } set { SetSource(FinancialSeries2D.HighValueProperty, value); } }
		/// <summary>
		/// LowValue_Source below pairs with this entry through FinancialSeries2D.LowValueProperty.
		/// Rekeying one without the other would split the typed and markup-extension forms onto
		/// different properties.
		/// </summary>
		[Category("Data")]
		[DXTypedStyleDescription(typeof(FinancialSeries2D), "LowValue")]
		public double LowValue { get { return this.GetValue<double>(FinancialSeries2D.LowValueProperty, typeof(FinancialSeries2D)); } set { SetValue(FinancialSeries2D.LowValueProperty, value); } }
		[Category("Data")]
		[DXTypedStyleDescription(typeof(FinancialSeries2D), "LowValue")]
		public MarkupExtension LowValue_Source { get { return GetSource_(FinancialSeries2D.LowValueProperty); } set { SetSource(FinancialSeries2D.LowValueProperty, value); } }
		[Category("Data")]
		[DXTypedStyleDescription(typeof(FinancialSeries2D), "OpenValue")]
		public double OpenValue { get { return this.GetValue<double>(FinancialSeries2D.OpenValueProperty, typeof(FinancialSeries2D)); } set { SetValue(FinancialSeries2D.OpenValueProperty, value); } }
		[Category("Data")]
		[DXTypedStyleDescription(typeof(FinancialSeries2D), "OpenValue")]
		public MarkupExtension OpenValue_Source { get { return GetSource_(FinancialSeries2D.OpenValueProperty); } set { SetSource(FinancialSeries2D.OpenValueProperty, value); } }
		/// <summary>
		/// ValueToDisplay is a StockLevel. Obsolete makes any use from code raise a compiler
		/// warning, and EditorBrowsable Never with Browsable false hide it from IntelliSense and
		/// the property grid, though it still reads and writes the property.
		/// </summary>
		[Obsolete("The ValueToDisplay property is obsolete now. Use the SeriesLabel.TextPattern property instead.")]
		[EditorBrowsable(EditorBrowsableState.Never), Browsable(false)]
		[DXTypedStyleDescription(typeof(FinancialSeries2D), "ValueToDisplay")]
		public StockLevel ValueToDisplay { get { return this.GetValue<StockLevel>(FinancialSeries2D.ValueToDisplayProperty, typeof(FinancialSeries2D)); } set { SetValue(FinancialSeries2D.ValueToDisplayProperty, value); } }
		/// <summary>
		/// The source twin carries the same three attributes, so both forms of the obsolete entry
		/// stay hidden together.
		/// </summary>
		[Obsolete("The ValueToDisplay property is obsolete now. Use the SeriesLabel.TextPattern property instead.")]
		[EditorBrowsable(EditorBrowsableState.Never), Browsable(false)]
		[DXTypedStyleDescription(typeof(FinancialSeries2D), "ValueToDisplay")]
		public MarkupExtension ValueToDisplay_Source { get { return GetSource_(FinancialSeries2D.ValueToDisplayProperty); } set { SetSource(FinancialSeries2D.ValueToDisplayProperty, value); } }
	}
}
