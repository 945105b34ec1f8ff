/*
 * Exposes the TargetSeries setting of SeriesAnimation as typed members for styles and for
 * triggers. The style reads and writes it through GetValue and SetValue with SeriesAnimation as
 * owner type, and adds a MarkupExtension _Source twin. The trigger extension repeats TargetSeries
 * and adds the Actions collection, which the style does not expose.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using System.Windows.Media.Effects;
using System.Windows.Media.Media3D;
using DevExpress.Xpf.Charts;
using DevExpress.Xpf.Charts.Native;
using DevExpress.Xpf.TypedStyles;
using System.Windows.Markup;
using System.ComponentModel.Design.Serialization;
using System.ComponentModel;
namespace DevExpress.Xpf.Charts.TypedStyles {
	/// <summary>
	/// Derives from ChartAnimationStyle and targets SeriesAnimation.
	/// </summary>
	public class SeriesAnimationStyle : ChartAnimationStyle {
		protected override Type GetTargetType() {
			return typeof(SeriesAnimation);
		}
		#region Properties
		[
		Category(TypedCategory.Behavior),
		DXTypedStyleDescription(typeof(SeriesAnimation), "TargetSeries"),
		]
		public Series TargetSeries {
			// The value is a Series object reference, so assigning a series stores that instance
			// under TargetSeriesProperty.
			get { return GetValue<Series>(SeriesAnimation.TargetSeriesProperty, typeof(SeriesAnimation)); }
			set { SetValue(SeriesAnimation.TargetSeriesProperty, value); }
		}
		[DXTypedStyleDescription(typeof(SeriesAnimation), "TargetSeries")]
		[Category(TypedCategory.Behavior)]
		public MarkupExtension TargetSeries_Source {
			// Lets a MarkupExtension supply the target series through GetSource_ and SetSource, in
			// place of a direct Series reference.
			get { return GetSource_(SeriesAnimation.TargetSeriesProperty); }
			set { SetSource(SeriesAnimation.TargetSeriesProperty, value); }
		}
		#endregion
	}
	/// <summary>
	/// Trigger counterpart keyed on the same SeriesAnimation dependency properties as the style.
	/// </summary>
	public class SeriesAnimationTriggerExtension : ChartAnimationTriggerExtension {
		#region Properties

		#region SeriesAnimationProperties
		[
		Category(TypedCategory.Behavior),
		DXTypedStyleDescription(typeof(SeriesAnimation), "TargetSeries"),
		]
		public Series TargetSeries {
			get { return GetValue<Series>(SeriesAnimation.TargetSeriesProperty, typeof(SeriesAnimation)); }
			set { SetValue(SeriesAnimation.TargetSeriesProperty, value); }
		}

		#endregion

		#region SeriesAnimationTriggerExtension

		/// <summary>
		/// Grouped under Elements rather than Behavior, like Actions on the 3D diagram trigger.
		/// </summary>
		[
		Category(TypedCategory.Elements),
		DXTypedStyleDescription(typeof(SeriesAnimation), "Actions"),
		]
		public SeriesAnimationActionCollection Actions {
			// The setter swaps in a whole SeriesAnimationActionCollection under ActionsProperty
			// rather than adding individual actions.
			get { return GetValue<SeriesAnimationActionCollection>(SeriesAnimation.ActionsProperty, typeof(SeriesAnimation)); }
			set { SetValue(SeriesAnimation.ActionsProperty, value); }
		}

		#endregion

		#endregion
	}
}
