/*
 * Trigger counterpart of CustomLegendItemStyle. It exposes the same three CustomLegendItem
 * dependency properties as typed values, read through GetValue<T> with CustomLegendItem as owner
 * and written through SetValue. It has no MarkupExtension-typed _Source properties and no
 * GetTargetType override.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Markup;
using System.Windows.Media;
using System.Xaml;
using DevExpress.Xpf.TypedStyles;

namespace DevExpress.Xpf.Charts.TypedStyles {
	public class CustomLegendItemTriggerExtension : ChartElementTriggerExtension {
		[
		Category("Presentation"),
		DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(DevExpress.Xpf.Charts.CustomLegendItem), "MarkerBrush")
		]
		public System.Windows.Media.Brush MarkerBrush {
			get { return (System.Windows.Media.Brush)(GetValue<System.Windows.Media.Brush>(DevExpress.Xpf.Charts.CustomLegendItem.MarkerBrushProperty, typeof(DevExpress.Xpf.Charts.CustomLegendItem))); }
			set { SetValue(DevExpress.Xpf.Charts.CustomLegendItem.MarkerBrushProperty, value); }
		}
		[
		Category("Presentation"),
		DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(DevExpress.Xpf.Charts.CustomLegendItem), "MarkerTemplate")
		]
		public System.Windows.DataTemplate MarkerTemplate {
			get { return (System.Windows.DataTemplate)(GetValue<System.Windows.DataTemplate>(DevExpress.Xpf.Charts.CustomLegendItem.MarkerTemplateProperty, typeof(DevExpress.Xpf.Charts.CustomLegendItem))); }
			set { SetValue(DevExpress.Xpf.Charts.CustomLegendItem.MarkerTemplateProperty, value); }
		}
		/// <summary>
		/// Text keeps the Data category it has on the style; the marker members stay under
		/// Presentation.
		/// </summary>
		[
		DXTypedStyleDescription(typeof(DevExpress.Xpf.Charts.CustomLegendItem), "Text"),
		Category("Data")
		]
		public string Text {
			get { return (string)(GetValue<string>(DevExpress.Xpf.Charts.CustomLegendItem.TextProperty, typeof(DevExpress.Xpf.Charts.CustomLegendItem))); }
			set { SetValue(DevExpress.Xpf.Charts.CustomLegendItem.TextProperty, value); }
		}
	}
}
