/*
 * Gives XAML a strongly typed way to state property values for ChartRangeControlClientBase
 * elements. Each value has two properties on the same dependency property key. The plain one reads
 * through GetValue<T>, passing the owner type, and writes through SetValue. The _Source twin is
 * typed as MarkupExtension and goes through GetSource_ and SetSource. GetTargetType reports the
 * element type to the inherited ChartElementStyle code, and the class keeps no fields of its own.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Markup;
using System.Windows.Media;
using System.Xaml;
using DevExpress.Xpf.TypedStyles;

namespace DevExpress.Xpf.Charts.RangeControlClient.TypedStyles {
	/// <summary>
	/// Every dependency property key and owner type used below comes from
	/// ChartRangeControlClientBase, the same type GetTargetType returns; new members should keep
	/// that pairing.
	/// </summary>
	public class ChartRangeControlClientBaseStyle : DevExpress.Xpf.Charts.TypedStyles.ChartElementStyle {
		/// <summary>
		/// Returns the element type itself, not an instance, as the target of this style.
		/// </summary>
		protected override System.Type GetTargetType() { return typeof(DevExpress.Xpf.Charts.ChartRangeControlClientBase); }
		/// <summary>
		/// Category places the property under Appearance in a property grid. The description
		/// attribute is given the element type and the property name. The getter casts the result
		/// of GetValue&lt;DataTemplate&gt; back to DataTemplate.
		/// </summary>
		[
		Category("Appearance"),
		DXTypedStyleDescription(typeof(DevExpress.Xpf.Charts.ChartRangeControlClientBase), "ArgumentLabelTemplate")
		]
		public System.Windows.DataTemplate ArgumentLabelTemplate {
			get { return (System.Windows.DataTemplate)(GetValue<System.Windows.DataTemplate>(DevExpress.Xpf.Charts.ChartRangeControlClientBase.ArgumentLabelTemplateProperty, typeof(DevExpress.Xpf.Charts.ChartRangeControlClientBase))); }
			set { SetValue(DevExpress.Xpf.Charts.ChartRangeControlClientBase.ArgumentLabelTemplateProperty, value); }
		}
		/// <summary>
		/// Uses the same key as ArgumentLabelTemplate, but is typed as MarkupExtension, so XAML can
		/// give something like a binding or resource reference instead of a literal template.
		/// </summary>
		[
		Category("Appearance"),
		DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(DevExpress.Xpf.Charts.ChartRangeControlClientBase), "ArgumentLabelTemplate")
		]
		public System.Windows.Markup.MarkupExtension ArgumentLabelTemplate_Source {
			get { return GetSource_(DevExpress.Xpf.Charts.ChartRangeControlClientBase.ArgumentLabelTemplateProperty); }
			set { SetSource(DevExpress.Xpf.Charts.ChartRangeControlClientBase.ArgumentLabelTemplateProperty, value); }
		}
		/// <summary>
		/// Typed as SolidColorBrush, so no other Brush subclass can be assigned through this
		/// property.
		/// </summary>
		[
		DXTypedStyleDescription(typeof(DevExpress.Xpf.Charts.ChartRangeControlClientBase), "GridLinesBrush"),
		Category("Appearance")
		]
		public System.Windows.Media.SolidColorBrush GridLinesBrush {
			get { return (System.Windows.Media.SolidColorBrush)(GetValue<System.Windows.Media.SolidColorBrush>(DevExpress.Xpf.Charts.ChartRangeControlClientBase.GridLinesBrushProperty, typeof(DevExpress.Xpf.Charts.ChartRangeControlClientBase))); }
			set { SetValue(DevExpress.Xpf.Charts.ChartRangeControlClientBase.GridLinesBrushProperty, value); }
		}
		/// <summary>
		/// MarkupExtension route for GridLinesBrush, keyed by GridLinesBrushProperty just as the
		/// typed property is.
		/// </summary>
		[
		Category("Appearance"),
		DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(DevExpress.Xpf.Charts.ChartRangeControlClientBase), "GridLinesBrush")
		]
		public System.Windows.Markup.MarkupExtension GridLinesBrush_Source {
			get { return GetSource_(DevExpress.Xpf.Charts.ChartRangeControlClientBase.GridLinesBrushProperty); }
			set { SetSource(DevExpress.Xpf.Charts.ChartRangeControlClientBase.GridLinesBrushProperty, value); }
		}
		/// <summary>
		/// The getter casts the result of GetValue&lt;bool&gt; back to bool, and the setter
		/// forwards the flag unchanged.
		/// </summary>
		[
		DXTypedStyleDescription(typeof(DevExpress.Xpf.Charts.ChartRangeControlClientBase), "ShowArgumentLabels"),
		Category("Appearance")
		]
		public bool ShowArgumentLabels {
			get { return (bool)(GetValue<bool>(DevExpress.Xpf.Charts.ChartRangeControlClientBase.ShowArgumentLabelsProperty, typeof(DevExpress.Xpf.Charts.ChartRangeControlClientBase))); }
			set { SetValue(DevExpress.Xpf.Charts.ChartRangeControlClientBase.ShowArgumentLabelsProperty, value); }
		}
		/// <summary>
		/// Lets a markup extension stand where a literal true or false would otherwise go.
		/// </summary>
		[
		DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(DevExpress.Xpf.Charts.ChartRangeControlClientBase), "ShowArgumentLabels"),
		Category("Appearance")
		]
		public System.Windows.Markup.MarkupExtension ShowArgumentLabels_Source {
			get { return GetSource_(DevExpress.Xpf.Charts.ChartRangeControlClientBase.ShowArgumentLabelsProperty); }
			set { SetSource(DevExpress.Xpf.Charts.ChartRangeControlClientBase.ShowArgumentLabelsProperty, value); }
		}
		/// <summary>
		/// Keyed by ShowGridLinesProperty; this layer does no checking of its own.
		/// </summary>
		[
		DXTypedStyleDescription(typeof(DevExpress.Xpf.Charts.ChartRangeControlClientBase), "ShowGridLines"),
		Category("Appearance")
		]
		public bool ShowGridLines {
			get { return (bool)(GetValue<bool>(DevExpress.Xpf.Charts.ChartRangeControlClientBase.ShowGridLinesProperty, typeof(DevExpress.Xpf.Charts.ChartRangeControlClientBase))); }
			set { SetValue(DevExpress.Xpf.Charts.ChartRangeControlClientBase.ShowGridLinesProperty, value); }
		}
		[
		Category("Appearance"),
		DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(DevExpress.Xpf.Charts.ChartRangeControlClientBase), "ShowGridLines")
		]
		public System.Windows.Markup.MarkupExtension ShowGridLines_Source {
			get { return GetSource_(DevExpress.Xpf.Charts.ChartRangeControlClientBase.ShowGridLinesProperty); }
			set { SetSource(DevExpress.Xpf.Charts.ChartRangeControlClientBase.ShowGridLinesProperty, value); }
		}
		/// <summary>
		/// Any string, null or empty included, reaches SetValue unchanged; nothing here parses the
		/// format text.
		/// </summary>
		[
		Category("Appearance"),
		DXTypedStyleDescription(typeof(DevExpress.Xpf.Charts.ChartRangeControlClientBase), "ThumbLabelFormatString")
		]
		public string ThumbLabelFormatString {
			get { return (string)(GetValue<string>(DevExpress.Xpf.Charts.ChartRangeControlClientBase.ThumbLabelFormatStringProperty, typeof(DevExpress.Xpf.Charts.ChartRangeControlClientBase))); }
			set { SetValue(DevExpress.Xpf.Charts.ChartRangeControlClientBase.ThumbLabelFormatStringProperty, value); }
		}
		/// <summary>
		/// Shares ThumbLabelFormatStringProperty with the typed property, so the format can come
		/// from a binding instead.
		/// </summary>
		[
		Category("Appearance"),
		DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(DevExpress.Xpf.Charts.ChartRangeControlClientBase), "ThumbLabelFormatString")
		]
		public System.Windows.Markup.MarkupExtension ThumbLabelFormatString_Source {
			get { return GetSource_(DevExpress.Xpf.Charts.ChartRangeControlClientBase.ThumbLabelFormatStringProperty); }
			set { SetSource(DevExpress.Xpf.Charts.ChartRangeControlClientBase.ThumbLabelFormatStringProperty, value); }
		}
	}
}
