/*
 * Typed style for BarListItem that names it as target and exposes the InListItemClick routed
 * event. The event's add and remove accessors forward each handler to the inherited AddHandler and
 * RemoveHandler.
 */
#pragma warning disable 1591

namespace DevExpress.Xpf.Bars.TypedStyles {
	using System;
	using System.Xaml;
	using DevExpress.Xpf.Bars;
	using DevExpress.Xpf.TypedStyles;

	public class BarListItemStyle : BarLinkContainerItemStyle {
		protected override Type GetTargetType() { return typeof(BarListItem); }

		[DXTypedStyleDescription(typeof(BarListItem), "InListItemClick")]
		public event InListItemClickEventHandler InListItemClick { 
			add{AddHandler(BarListItem.InListItemClickEvent, value);}
			remove{RemoveHandler(BarListItem.InListItemClickEvent, value);}
		}
	}
}
