/*
 * Gives trigger markup typed access to ChartAnimationRecord's Progress and Animations properties.
 * Each getter reads through GetValue<T> with the property key and owner type, and each setter
 * hands the value to base.SetValue.
 */
namespace DevExpress.Xpf.Charts.TypedStyles {
	using System;
	using System.Windows;
	using System.Windows.Markup;
	using DevExpress.Xpf.TypedStyles;
	using System.ComponentModel;
	
	public class ChartAnimationRecordTriggerExtension : DevExpress.Xpf.Charts.TypedStyles.ChartElementTriggerExtension {
		[DXTypedStyleDescription(typeof(ChartAnimationRecord), "Progress")]
		[Category("Behavior")]
		public Double Progress {
			get { return this.GetValue<Double>(ChartAnimationRecord.ProgressProperty, typeof(ChartAnimationRecord)); }
			set { base.SetValue(ChartAnimationRecord.ProgressProperty, value); }
		}
		/// <summary>
		/// Animations is declared here but not on ChartAnimationRecordStyle, and it has no
		/// MarkupExtension companion.
		/// </summary>
		[DXTypedStyleDescription(typeof(ChartAnimationRecord), "Animations")]
		[Category("Elements")]
		public ChartAnimationCollection Animations {
			get { return this.GetValue<ChartAnimationCollection>(ChartAnimationRecord.AnimationsProperty, typeof(ChartAnimationRecord)); }
			set { base.SetValue(ChartAnimationRecord.AnimationsProperty, value); }
		}
	}
}
