/*
 * Typed style for BarListItemLink; its only code names that link type as the target.
 */
#pragma warning disable 1591

namespace DevExpress.Xpf.Bars.TypedStyles {
	using System;
	using System.Xaml;
	using DevExpress.Xpf.Bars;

	public class BarListItemLinkStyle : BarLinkContainerItemLinkStyle {
		protected override Type GetTargetType() { return typeof(BarListItemLink); }
	}
}
