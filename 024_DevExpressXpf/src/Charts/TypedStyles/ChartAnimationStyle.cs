/*
 * Adds no properties; it only overrides GetTargetType to report ChartAnimation as the target.
 */
namespace DevExpress.Xpf.Charts.TypedStyles {
	using System;
	using System.Windows;
	using System.Windows.Markup;
	
	public class ChartAnimationStyle : DevExpress.Xpf.Charts.TypedStyles.ChartElementStyle {
		
		protected override Type GetTargetType() {
			return typeof(ChartAnimation);
		}
	}
}
