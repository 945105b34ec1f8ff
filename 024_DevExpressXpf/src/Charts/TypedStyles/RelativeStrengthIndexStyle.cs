/*
 * Typed style for RelativeStrengthIndex on top of SeparatePaneIndicatorWithPointsStyle. Two
 * indicator settings each get a typed property through GetValue<T>/SetValue and a MarkupExtension
 * twin through GetSource_/SetSource, and both use the same RelativeStrengthIndex dependency
 * property key. GetTargetType tells the base which element it styles.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Markup;
using System.Xaml;
using DevExpress.Xpf.TypedStyles;

namespace DevExpress.Xpf.Charts.TypedStyles {
	public class RelativeStrengthIndexStyle : DevExpress.Xpf.Charts.TypedStyles.SeparatePaneIndicatorWithPointsStyle {
		protected override System.Type GetTargetType() { return typeof(DevExpress.Xpf.Charts.RelativeStrengthIndex); }
		/// <summary>
		/// The int passes to SetValue unchanged; whether zero or negative counts are allowed is not
		/// decided in this class.
		/// </summary>
		[
		DXTypedStyleDescription(typeof(DevExpress.Xpf.Charts.RelativeStrengthIndex), "PointsCount"),
		Category("Behavior")
		]
		public int PointsCount {
			get { return (int)(GetValue<int>(DevExpress.Xpf.Charts.RelativeStrengthIndex.PointsCountProperty, typeof(DevExpress.Xpf.Charts.RelativeStrengthIndex))); }
			set { SetValue(DevExpress.Xpf.Charts.RelativeStrengthIndex.PointsCountProperty, value); }
		}
		[
		Category("Behavior"),
		DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(DevExpress.Xpf.Charts.RelativeStrengthIndex), "PointsCount")
		]
		public System.Windows.Markup.MarkupExtension PointsCount_Source {
			get { return GetSource_(DevExpress.Xpf.Charts.RelativeStrengthIndex.PointsCountProperty); }
			set { SetSource(DevExpress.Xpf.Charts.RelativeStrengthIndex.PointsCountProperty, value); }
		}
		/// <summary>
		/// Cast back from GetValue&lt;ValueLevel&gt;; the enum value is forwarded without mapping.
		/// </summary>
		[
		Category("Behavior"),
		DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(DevExpress.Xpf.Charts.RelativeStrengthIndex), "ValueLevel")
		]
		public DevExpress.Xpf.Charts.ValueLevel ValueLevel {
			get { return (DevExpress.Xpf.Charts.ValueLevel)(GetValue<DevExpress.Xpf.Charts.ValueLevel>(DevExpress.Xpf.Charts.RelativeStrengthIndex.ValueLevelProperty, typeof(DevExpress.Xpf.Charts.RelativeStrengthIndex))); }
			set { SetValue(DevExpress.Xpf.Charts.RelativeStrengthIndex.ValueLevelProperty, value); }
		}
		/// <summary>
		/// Binding or resource route for ValueLevel, keyed by ValueLevelProperty.
		/// </summary>
		[
		Category("Behavior"),
		DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(DevExpress.Xpf.Charts.RelativeStrengthIndex), "ValueLevel")
		]
		public System.Windows.Markup.MarkupExtension ValueLevel_Source {
			get { return GetSource_(DevExpress.Xpf.Charts.RelativeStrengthIndex.ValueLevelProperty); }
			set { SetSource(DevExpress.Xpf.Charts.RelativeStrengthIndex.ValueLevelProperty, value); }
		}
	}
}
