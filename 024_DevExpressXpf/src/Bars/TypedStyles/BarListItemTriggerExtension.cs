/*
 * Trigger extension for BarListItem with no members of its own. It takes its properties from
 * BarLinkContainerItemTriggerExtension and, unlike BarListItemStyle, exposes no InListItemClick
 * event.
 */
#pragma warning disable 1591

namespace DevExpress.Xpf.Bars.TypedStyles {
	using System.Windows;
	using System.Windows.Controls;
	using System.Windows.Markup;
	using System.Windows.Media.Animation;
	using DevExpress.Xpf.Core.Native;
	using System.Windows.Ink;
	using System.Windows.Media.Effects;
	using System.Windows.Automation;
	using System.Windows.Threading;
	using System.Xaml;
	using DevExpress.Xpf.Bars;

	public class BarListItemTriggerExtension : BarLinkContainerItemTriggerExtension {
	}
}
