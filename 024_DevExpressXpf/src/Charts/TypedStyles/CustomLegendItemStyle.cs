/*
 * Typed style for CustomLegendItem elements. Each of its three values is exposed twice on one
 * CustomLegendItem dependency property key: once as a typed property through GetValue<T> and
 * SetValue, and once as a MarkupExtension-typed _Source property through GetSource_ and SetSource.
 * GetTargetType names CustomLegendItem as the target.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Markup;
using System.Windows.Media;
using System.Xaml;
using DevExpress.Xpf.TypedStyles;

namespace DevExpress.Xpf.Charts.TypedStyles {
	public class CustomLegendItemStyle : DevExpress.Xpf.Charts.TypedStyles.ChartElementStyle {
		protected override System.Type GetTargetType() { return typeof(DevExpress.Xpf.Charts.CustomLegendItem); }
		/// <summary>
		/// Typed as the general Brush, so any brush subclass can be assigned, unlike the
		/// SolidColorBrush-only grid line brush of the range control client style.
		/// </summary>
		[
		DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(DevExpress.Xpf.Charts.CustomLegendItem), "MarkerBrush"),
		Category("Presentation")
		]
		public System.Windows.Media.Brush MarkerBrush {
			get { return (System.Windows.Media.Brush)(GetValue<System.Windows.Media.Brush>(DevExpress.Xpf.Charts.CustomLegendItem.MarkerBrushProperty, typeof(DevExpress.Xpf.Charts.CustomLegendItem))); }
			set { SetValue(DevExpress.Xpf.Charts.CustomLegendItem.MarkerBrushProperty, value); }
		}
		[
		DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(DevExpress.Xpf.Charts.CustomLegendItem), "MarkerBrush"),
		Category("Presentation")
		]
		public System.Windows.Markup.MarkupExtension MarkerBrush_Source {
			get { return GetSource_(DevExpress.Xpf.Charts.CustomLegendItem.MarkerBrushProperty); }
			set { SetSource(DevExpress.Xpf.Charts.CustomLegendItem.MarkerBrushProperty, value); }
		}
		/// <summary>
		/// The DataTemplate is forwarded unchanged under MarkerTemplateProperty, grouped under
		/// Presentation like MarkerBrush.
		/// </summary>
		[
		Category("Presentation"),
		DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(DevExpress.Xpf.Charts.CustomLegendItem), "MarkerTemplate")
		]
		public System.Windows.DataTemplate MarkerTemplate {
			get { return (System.Windows.DataTemplate)(GetValue<System.Windows.DataTemplate>(DevExpress.Xpf.Charts.CustomLegendItem.MarkerTemplateProperty, typeof(DevExpress.Xpf.Charts.CustomLegendItem))); }
			set { SetValue(DevExpress.Xpf.Charts.CustomLegendItem.MarkerTemplateProperty, value); }
		}
		[
		Category("Presentation"),
		DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(DevExpress.Xpf.Charts.CustomLegendItem), "MarkerTemplate")
		]
		public System.Windows.Markup.MarkupExtension MarkerTemplate_Source {
			get { return GetSource_(DevExpress.Xpf.Charts.CustomLegendItem.MarkerTemplateProperty); }
			set { SetSource(DevExpress.Xpf.Charts.CustomLegendItem.MarkerTemplateProperty, value); }
		}
		/// <summary>
		/// Grouped under Data rather than Presentation; a null or empty string passes through
		/// without checks.
		/// </summary>
		[
		DXTypedStyleDescription(typeof(DevExpress.Xpf.Charts.CustomLegendItem), "Text"),
		Category("Data")
		]
		public string Text {
			get { return (string)(GetValue<string>(DevExpress.Xpf.Charts.CustomLegendItem.TextProperty, typeof(DevExpress.Xpf.Charts.CustomLegendItem))); }
			set { SetValue(DevExpress.Xpf.Charts.CustomLegendItem.TextProperty, value); }
		}
		/// <summary>
		/// Lets the legend text come from a binding or resource extension, keyed by TextProperty.
		/// </summary>
		[
		Category("Data"),
		DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(DevExpress.Xpf.Charts.CustomLegendItem), "Text")
		]
		public System.Windows.Markup.MarkupExtension Text_Source {
			get { return GetSource_(DevExpress.Xpf.Charts.CustomLegendItem.TextProperty); }
			set { SetSource(DevExpress.Xpf.Charts.CustomLegendItem.TextProperty, value); }
		}
	}
}
