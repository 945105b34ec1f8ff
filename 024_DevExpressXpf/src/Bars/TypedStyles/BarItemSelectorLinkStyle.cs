/*
 * Typed style for BarItemSelectorLink; its only code names that link type as target, and all
 * properties come from the base.
 */
#pragma warning disable 1591

namespace DevExpress.Xpf.Bars.TypedStyles {
	using System;
	using System.Xaml;
	using DevExpress.Xpf.Bars;

	public class BarItemSelectorLinkStyle : BarLinkContainerItemLinkStyle {
		protected override Type GetTargetType() { return typeof(BarItemSelectorLink); }
	}
}
