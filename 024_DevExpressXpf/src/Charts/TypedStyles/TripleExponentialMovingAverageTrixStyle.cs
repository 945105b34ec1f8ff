/*
 * Typed style for TripleExponentialMovingAverageTrix, extending
 * SeparatePaneIndicatorWithPointsStyle. Each of its two settings appears as a typed property
 * through GetValue<T>/SetValue and as a MarkupExtension-typed _Source twin through
 * GetSource_/SetSource. Both forms of each setting use the same dependency property key.
 * GetTargetType names the indicator class as the styled type.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Markup;
using System.Xaml;
using DevExpress.Xpf.TypedStyles;

namespace DevExpress.Xpf.Charts.TypedStyles {
	public class TripleExponentialMovingAverageTrixStyle : DevExpress.Xpf.Charts.TypedStyles.SeparatePaneIndicatorWithPointsStyle {
		protected override System.Type GetTargetType() { return typeof(DevExpress.Xpf.Charts.TripleExponentialMovingAverageTrix); }
		/// <summary>
		/// The int reaches SetValue unchanged; this class does not reject zero or negative counts.
		/// </summary>
		[
		Category("Behavior"),
		DXTypedStyleDescription(typeof(DevExpress.Xpf.Charts.TripleExponentialMovingAverageTrix), "PointsCount")
		]
		public int PointsCount {
			get { return (int)(GetValue<int>(DevExpress.Xpf.Charts.TripleExponentialMovingAverageTrix.PointsCountProperty, typeof(DevExpress.Xpf.Charts.TripleExponentialMovingAverageTrix))); }
			set { SetValue(DevExpress.Xpf.Charts.TripleExponentialMovingAverageTrix.PointsCountProperty, value); }
		}
		/// <summary>
		/// Same PointsCountProperty key, typed as MarkupExtension so XAML can give a binding or
		/// resource here.
		/// </summary>
		[
		Category("Behavior"),
		DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(DevExpress.Xpf.Charts.TripleExponentialMovingAverageTrix), "PointsCount")
		]
		public System.Windows.Markup.MarkupExtension PointsCount_Source {
			get { return GetSource_(DevExpress.Xpf.Charts.TripleExponentialMovingAverageTrix.PointsCountProperty); }
			set { SetSource(DevExpress.Xpf.Charts.TripleExponentialMovingAverageTrix.PointsCountProperty, value); }
		}
		/// <summary>
		/// Cast back from GetValue&lt;ValueLevel&gt;; the enum is stored as given.
		/// </summary>
		[
		Category("Behavior"),
		DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(DevExpress.Xpf.Charts.TripleExponentialMovingAverageTrix), "ValueLevel")
		]
		public DevExpress.Xpf.Charts.ValueLevel ValueLevel {
			get { return (DevExpress.Xpf.Charts.ValueLevel)(GetValue<DevExpress.Xpf.Charts.ValueLevel>(DevExpress.Xpf.Charts.TripleExponentialMovingAverageTrix.ValueLevelProperty, typeof(DevExpress.Xpf.Charts.TripleExponentialMovingAverageTrix))); }
			set { SetValue(DevExpress.Xpf.Charts.TripleExponentialMovingAverageTrix.ValueLevelProperty, value); }
		}
		/// <summary>
		/// Markup-extension route for ValueLevel.
		/// </summary>
		[
		Category("Behavior"),
		DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(DevExpress.Xpf.Charts.TripleExponentialMovingAverageTrix), "ValueLevel")
		]
		public System.Windows.Markup.MarkupExtension ValueLevel_Source {
			get { return GetSource_(DevExpress.Xpf.Charts.TripleExponentialMovingAverageTrix.ValueLevelProperty); }
			set { SetSource(DevExpress.Xpf.Charts.TripleExponentialMovingAverageTrix.ValueLevelProperty, value); }
		}
	}
}
