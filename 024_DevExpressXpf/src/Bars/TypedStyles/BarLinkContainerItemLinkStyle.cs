/*
 * Typed style whose only override names BarLinkContainerItemLink as target; the selector and list
 * link styles here derive from it.
 */
#pragma warning disable 1591

namespace DevExpress.Xpf.Bars.TypedStyles {
	using System;
	using System.Xaml;
	using DevExpress.Xpf.Bars;

	public class BarLinkContainerItemLinkStyle : BarItemLinkStyle {
		protected override Type GetTargetType() { return typeof(BarLinkContainerItemLink); }
	}
}
