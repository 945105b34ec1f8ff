/*
 * Lets a style set ChartAnimationRecord's Progress in two ways: as a Double, read with
 * GetValue<Double> and written with base.SetValue, or as a MarkupExtension through GetSource_ and
 * SetSource. Both forms use the one ProgressProperty key.
 */
namespace DevExpress.Xpf.Charts.TypedStyles {
	using System;
	using System.Windows;
	using System.Windows.Markup;
	using DevExpress.Xpf.TypedStyles;
	using System.ComponentModel;
	
	public class ChartAnimationRecordStyle : DevExpress.Xpf.Charts.TypedStyles.ChartElementStyle {
		
		/// <summary>
		/// Returns ChartAnimationRecord, the same owner type that the Progress getter passes to
		/// GetValue.
		/// </summary>
		protected override Type GetTargetType() {
			return typeof(ChartAnimationRecord);
		}
		[DXTypedStyleDescription(typeof(ChartAnimationRecord), "Progress")]
		[Category("Behavior")]
		public Double Progress {
			get { return this.GetValue<Double>(ChartAnimationRecord.ProgressProperty, typeof(ChartAnimationRecord)); }
			set { base.SetValue(ChartAnimationRecord.ProgressProperty, value); }
		}
		[DXTypedStyleDescription(typeof(ChartAnimationRecord), "Progress")]
		[Category("Behavior")]
		public MarkupExtension Progress_Source {
			get { return this.GetSource_(ChartAnimationRecord.ProgressProperty); }
			set { this.SetSource(ChartAnimationRecord.ProgressProperty, value); }
		}
	}
}
