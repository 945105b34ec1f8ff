/*
 * Empty subclass; every trigger member comes from TitleBaseTriggerExtension.
 */
using System.Windows;
using System.Windows.Markup;
using System.Xaml;
using DevExpress.Xpf.TypedStyles;

namespace DevExpress.Xpf.Charts.TypedStyles {
	public class LegendTitleTriggerExtension : TitleBaseTriggerExtension { }
}
