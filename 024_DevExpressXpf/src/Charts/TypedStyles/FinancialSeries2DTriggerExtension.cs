/*
 * Trigger counterpart of the financial series style. It extends the XY series trigger extension
 * and is extended in turn by the candlestick trigger. It holds the same financial entries (four
 * data-member strings, four open, high, low and close doubles, point animation, reduction options
 * and the obsolete ValueToDisplay), but only as typed values. Each getter calls GetValue with the
 * FinancialSeries2D property and owner type, and each setter calls SetValue; nothing here goes
 * through GetSource_ or SetSource.
 */
using System;
using System.ComponentModel;
using System.Windows;
using DevExpress.Xpf.TypedStyles;
using System.Windows.Markup;
namespace DevExpress.Xpf.Charts.TypedStyles {
	public class FinancialSeries2DTriggerExtension : XYSeries2DTriggerExtension {
		/// <summary>
		/// The DataMember entries are strings, kept on separate dependency properties from the
		/// double-typed value entries further down.
		/// </summary>
		[Category("Data")]
		[DXTypedStyleDescription(typeof(FinancialSeries2D), "CloseValueDataMember")]
		public string CloseValueDataMember { get { return this.GetValue<string>(FinancialSeries2D.CloseValueDataMemberProperty, typeof(FinancialSeries2D)); } set { SetValue(FinancialSeries2D.CloseValueDataMemberProperty, value); } }
		[Category("Data")]
		[DXTypedStyleDescription(typeof(FinancialSeries2D), "HighValueDataMember")]
		public string HighValueDataMember { get { return this.GetValue<string>(FinancialSeries2D.HighValueDataMemberProperty, typeof(FinancialSeries2D)); } set { SetValue(FinancialSeries2D.HighValueDataMemberProperty, value); } }
		[Category("Data")]
		[DXTypedStyleDescription(typeof(FinancialSeries2D), "LowValueDataMember")]
		public string LowValueDataMember { get { return this.GetValue<string>(FinancialSeries2D.LowValueDataMemberProperty, typeof(FinancialSeries2D)); } set { SetValue(FinancialSeries2D.LowValueDataMemberProperty, value); } }
		[Category("Data")]
		[DXTypedStyleDescription(typeof(FinancialSeries2D), "OpenValueDataMember")]
		public string OpenValueDataMember { get { return this.GetValue<string>(FinancialSeries2D.OpenValueDataMemberProperty, typeof(FinancialSeries2D)); } set { SetValue(FinancialSeries2D.OpenValueDataMemberProperty, value); } }
		/// <summary>
		/// PointAnimation accepts any object derived from Stock2DAnimationBase; ReductionOptions
		/// below takes a ReductionStockOptions object.
		/// </summary>
		[Category("Animation")]
		[DXTypedStyleDescription(typeof(FinancialSeries2D), "PointAnimation")]
		public Stock2DAnimationBase PointAnimation { get { return this.GetValue<Stock2DAnimationBase>(FinancialSeries2D.PointAnimationProperty, typeof(FinancialSeries2D)); } set { SetValue(FinancialSeries2D.PointAnimationProperty, value); } }
		[Category("Behavior")]
		[DXTypedStyleDescription(typeof(FinancialSeries2D), "ReductionOptions")]
		public ReductionStockOptions ReductionOptions { get { return this.GetValue<ReductionStockOptions>(FinancialSeries2D.ReductionOptionsProperty, typeof(FinancialSeries2D)); } set { SetValue(FinancialSeries2D.ReductionOptionsProperty, value); } }
		/// <summary>
		/// CloseValue, HighValue, LowValue and OpenValue are double-typed and keyed to their own
		/// FinancialSeries2D properties, separate from the DataMember keys above.
		/// </summary>
		[Category("Data")]
		[DXTypedStyleDescription(typeof(FinancialSeries2D), "CloseValue")]
		public double CloseValue { get { return this.GetValue<double>(FinancialSeries2D.CloseValueProperty, typeof(FinancialSeries2D)); } set { SetValue(FinancialSeries2D.CloseValueProperty, value); } }
		[Category("Data")]
		[DXTypedStyleDescription(typeof(FinancialSeries2D), "HighValue")]
		public double HighValue { get { return this.GetValue<double>(FinancialSeries2D.HighValueProperty, typeof(FinancialSeries2D)); } set { SetValue(FinancialSeries2D.HighValueProperty, value); } }
		[Category("Data")]
		[DXTypedStyleDescription(typeof(FinancialSeries2D), "LowValue")]
		public double LowValue { get { return this.GetValue<double>(FinancialSeries2D.LowValueProperty, typeof(FinancialSeries2D)); } set { SetValue(FinancialSeries2D.LowValueProperty, value); } }
		[Category("Data")]
		[DXTypedStyleDescription(typeof(FinancialSeries2D), "OpenValue")]
		public double OpenValue { get { return this.GetValue<double>(FinancialSeries2D.OpenValueProperty, typeof(FinancialSeries2D)); } set { SetValue(FinancialSeries2D.OpenValueProperty, value); } }
		/// <summary>
		/// Carries the same Obsolete, EditorBrowsable and Browsable attributes as the style's
		/// entry, so it warns on use from code and stays hidden in IntelliSense and the property
		/// grid while still reading and writing ValueToDisplayProperty.
		/// </summary>
		[Obsolete("The ValueToDisplay property is obsolete now. Use the SeriesLabel.TextPattern property instead.")]
		[EditorBrowsable(EditorBrowsableState.Never), Browsable(false)]
		[DXTypedStyleDescription(typeof(FinancialSeries2D), "ValueToDisplay")]
		public StockLevel ValueToDisplay { get { return this.GetValue<StockLevel>(FinancialSeries2D.ValueToDisplayProperty, typeof(FinancialSeries2D)); } set { SetValue(FinancialSeries2D.ValueToDisplayProperty, value); } }
	}
}
