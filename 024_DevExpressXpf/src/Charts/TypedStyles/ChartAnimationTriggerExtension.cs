/*
 * Declares no members; all of its behavior comes from ChartElementTriggerExtension.
 */
namespace DevExpress.Xpf.Charts.TypedStyles {
	using System.Windows;
	using System.Windows.Markup;
	
	public class ChartAnimationTriggerExtension : DevExpress.Xpf.Charts.TypedStyles.ChartElementTriggerExtension {
	}
}
