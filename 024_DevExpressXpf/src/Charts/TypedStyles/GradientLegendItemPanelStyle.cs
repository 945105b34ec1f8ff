/*
 * Typed style for GradientLegendItemPanel, built on the panel typed style. It adds one
 * FrameworkElement-valued property in a direct GetValue<T>/SetValue form and a MarkupExtension
 * form through GetSource_/SetSource, both on GradientControlProperty.
 */
using System;
using System.Windows;
using System.Windows.Markup;
using System.Xaml;
using DevExpress.Xpf.TypedStyles;

namespace DevExpress.Xpf.Charts.TypedStyles {
	public class GradientLegendItemPanelStyle : System.Windows.Controls.TypedStyles.PanelStyle {
		protected override System.Type GetTargetType() { return typeof(DevExpress.Xpf.Charts.GradientLegendItemPanel); }
		/// <summary>
		/// Holds an element instance rather than a template. Unlike the chart element styles, it
		/// carries no Category attribute.
		/// </summary>
		[
		DXTypedStyleDescription(typeof(DevExpress.Xpf.Charts.GradientLegendItemPanel), "GradientControl")
		]
		public System.Windows.FrameworkElement GradientControl {
			get { return (System.Windows.FrameworkElement)(GetValue<System.Windows.FrameworkElement>(DevExpress.Xpf.Charts.GradientLegendItemPanel.GradientControlProperty, typeof(DevExpress.Xpf.Charts.GradientLegendItemPanel))); }
			set { SetValue(DevExpress.Xpf.Charts.GradientLegendItemPanel.GradientControlProperty, value); }
		}
		[
		DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(DevExpress.Xpf.Charts.GradientLegendItemPanel), "GradientControl")
		]
		public System.Windows.Markup.MarkupExtension GradientControl_Source {
			get { return GetSource_(DevExpress.Xpf.Charts.GradientLegendItemPanel.GradientControlProperty); }
			set { SetSource(DevExpress.Xpf.Charts.GradientLegendItemPanel.GradientControlProperty, value); }
		}
	}
}
