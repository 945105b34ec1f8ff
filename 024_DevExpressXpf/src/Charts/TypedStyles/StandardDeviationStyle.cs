/*
 * Typed style for the StandardDeviation indicator, extending SeparatePaneIndicatorWithPointsStyle.
 * Each of its two settings has a typed property through GetValue<T>/SetValue and a MarkupExtension
 * twin through GetSource_/SetSource, both tied to one StandardDeviation key. GetTargetType names
 * StandardDeviation as the target.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Markup;
using System.Xaml;
using DevExpress.Xpf.TypedStyles;

namespace DevExpress.Xpf.Charts.TypedStyles {
	public class StandardDeviationStyle : DevExpress.Xpf.Charts.TypedStyles.SeparatePaneIndicatorWithPointsStyle {
		protected override System.Type GetTargetType() { return typeof(DevExpress.Xpf.Charts.StandardDeviation); }
		/// <summary>
		/// No range check is made here; the count goes to SetValue exactly as given.
		/// </summary>
		[
		Category("Behavior"),
		DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(DevExpress.Xpf.Charts.StandardDeviation), "PointsCount")
		]
		public int PointsCount {
			get { return (int)(GetValue<int>(DevExpress.Xpf.Charts.StandardDeviation.PointsCountProperty, typeof(DevExpress.Xpf.Charts.StandardDeviation))); }
			set { SetValue(DevExpress.Xpf.Charts.StandardDeviation.PointsCountProperty, value); }
		}
		/// <summary>
		/// Lets the count come from a binding or resource, keyed like the typed property.
		/// </summary>
		[
		Category("Behavior"),
		DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(DevExpress.Xpf.Charts.StandardDeviation), "PointsCount")
		]
		public System.Windows.Markup.MarkupExtension PointsCount_Source {
			get { return GetSource_(DevExpress.Xpf.Charts.StandardDeviation.PointsCountProperty); }
			set { SetSource(DevExpress.Xpf.Charts.StandardDeviation.PointsCountProperty, value); }
		}
		/// <summary>
		/// Cast back from GetValue&lt;ValueLevel&gt; and forwarded without change.
		/// </summary>
		[
		Category("Behavior"),
		DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(DevExpress.Xpf.Charts.StandardDeviation), "ValueLevel")
		]
		public DevExpress.Xpf.Charts.ValueLevel ValueLevel {
			get { return (DevExpress.Xpf.Charts.ValueLevel)(GetValue<DevExpress.Xpf.Charts.ValueLevel>(DevExpress.Xpf.Charts.StandardDeviation.ValueLevelProperty, typeof(DevExpress.Xpf.Charts.StandardDeviation))); }
			set { SetValue(DevExpress.Xpf.Charts.StandardDeviation.ValueLevelProperty, value); }
		}
		[
		Category("Behavior"),
		DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(DevExpress.Xpf.Charts.StandardDeviation), "ValueLevel")
		]
		public System.Windows.Markup.MarkupExtension ValueLevel_Source {
			get { return GetSource_(DevExpress.Xpf.Charts.StandardDeviation.ValueLevelProperty); }
			set { SetSource(DevExpress.Xpf.Charts.StandardDeviation.ValueLevelProperty, value); }
		}
	}
}
