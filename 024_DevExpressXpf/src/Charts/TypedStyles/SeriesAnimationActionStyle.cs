/*
 * Points typed chart styling at SeriesAnimationAction through the target-type override, and
 * declares an empty trigger extension that series action trigger extensions derive from.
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
namespace DevExpress.Xpf.Charts.TypedStyles {
	public class SeriesAnimationActionStyle : ChartElementStyle {
		protected override Type GetTargetType() {
			return typeof(SeriesAnimationAction);
		}
	}
	/// <summary>
	/// Adds no members of its own; SeriesSeriesPointsActionTriggerExtension builds on it.
	/// </summary>
	public class SeriesAnimationActionTriggerExtension : ChartElementTriggerExtension {
	}
}
