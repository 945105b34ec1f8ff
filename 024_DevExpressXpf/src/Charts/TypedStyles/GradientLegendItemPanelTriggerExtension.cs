/*
 * Trigger counterpart of GradientLegendItemPanelStyle. It inherits the panel trigger members and
 * adds GradientControl as a FrameworkElement read through GetValue<T> and written through
 * SetValue, with no _Source form.
 */
using System.Windows;
using System.Windows.Markup;
using System.Xaml;
using DevExpress.Xpf.TypedStyles;

namespace DevExpress.Xpf.Charts.TypedStyles {
	public class GradientLegendItemPanelTriggerExtension : System.Windows.Controls.TypedStyles.PanelTriggerExtension {
		[
		DXTypedStyleDescription(typeof(DevExpress.Xpf.Charts.GradientLegendItemPanel), "GradientControl")
		]
		public System.Windows.FrameworkElement GradientControl {
			get { return (System.Windows.FrameworkElement)(GetValue<System.Windows.FrameworkElement>(DevExpress.Xpf.Charts.GradientLegendItemPanel.GradientControlProperty, typeof(DevExpress.Xpf.Charts.GradientLegendItemPanel))); }
			set { SetValue(DevExpress.Xpf.Charts.GradientLegendItemPanel.GradientControlProperty, value); }
		}
	}
}
