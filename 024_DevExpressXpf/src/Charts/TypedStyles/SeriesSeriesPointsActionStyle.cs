/*
 * Exposes three settings of SeriesSeriesPointsAction as typed members: DelayPercentage as a
 * double, and EqualSpeed and Sequential as booleans. The style derives from
 * SeriesAnimationActionStyle, reads each setting through GetValue with SeriesSeriesPointsAction as
 * owner type, writes it through SetValue, and pairs it with a MarkupExtension _Source twin. The
 * trigger extension derives from SeriesAnimationActionTriggerExtension and repeats the three typed
 * members without twins, on the same dependency properties.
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
	/// Overrides the SeriesAnimationAction target type set by its base with
	/// SeriesSeriesPointsAction, the owner type passed by each getter here.
	/// </summary>
	public class SeriesSeriesPointsActionStyle : SeriesAnimationActionStyle {
		protected override Type GetTargetType() {
			return typeof(SeriesSeriesPointsAction);
		}
		#region Properties
		[
		Category(TypedCategory.Behavior),
		DXTypedStyleDescription(typeof(SeriesSeriesPointsAction), "DelayPercentage"),
		]
		public double DelayPercentage {
			// Reads and writes DelayPercentage as a double; the value type is the only constraint
			// on it here.
			get { return GetValue<double>(SeriesSeriesPointsAction.DelayPercentageProperty, typeof(SeriesSeriesPointsAction)); }
			set { SetValue(SeriesSeriesPointsAction.DelayPercentageProperty, value); }
		}
		[DXTypedStyleDescription(typeof(SeriesSeriesPointsAction), "DelayPercentage")]
		[Category(TypedCategory.Behavior)]
		public MarkupExtension DelayPercentage_Source {
			// Lets a MarkupExtension feed DelayPercentageProperty instead of a literal double.
			get { return GetSource_(SeriesSeriesPointsAction.DelayPercentageProperty); }
			set { SetSource(SeriesSeriesPointsAction.DelayPercentageProperty, value); }
		}
		[
		Category(TypedCategory.Behavior),
		DXTypedStyleDescription(typeof(SeriesSeriesPointsAction), "EqualSpeed"),
		]
		public bool EqualSpeed {
			// A bool, so a style can only switch EqualSpeed on or off through this member.
			get { return GetValue<bool>(SeriesSeriesPointsAction.EqualSpeedProperty, typeof(SeriesSeriesPointsAction)); }
			set { SetValue(SeriesSeriesPointsAction.EqualSpeedProperty, value); }
		}
		[DXTypedStyleDescription(typeof(SeriesSeriesPointsAction), "EqualSpeed")]
		[Category(TypedCategory.Behavior)]
		public MarkupExtension EqualSpeed_Source {
			// Routes a MarkupExtension to EqualSpeedProperty through GetSource_ and SetSource.
			get { return GetSource_(SeriesSeriesPointsAction.EqualSpeedProperty); }
			set { SetSource(SeriesSeriesPointsAction.EqualSpeedProperty, value); }
		}
		[
		Category(TypedCategory.Behavior),
		DXTypedStyleDescription(typeof(SeriesSeriesPointsAction), "Sequential"),
		]
		public bool Sequential {
			// Sequential is the second boolean switch, stored under SequentialProperty.
			get { return GetValue<bool>(SeriesSeriesPointsAction.SequentialProperty, typeof(SeriesSeriesPointsAction)); }
			set { SetValue(SeriesSeriesPointsAction.SequentialProperty, value); }
		}
		[DXTypedStyleDescription(typeof(SeriesSeriesPointsAction), "Sequential")]
		[Category(TypedCategory.Behavior)]
		public MarkupExtension Sequential_Source {
			// Reads and writes a MarkupExtension for SequentialProperty, the same property the
			// bool member writes.
			get { return GetSource_(SeriesSeriesPointsAction.SequentialProperty); }
			set { SetSource(SeriesSeriesPointsAction.SequentialProperty, value); }
		}
		#endregion
	}
	/// <summary>
	/// Trigger counterpart with the three typed members only, so markup-extension values go through
	/// the style class.
	/// </summary>
	public class SeriesSeriesPointsActionTriggerExtension : SeriesAnimationActionTriggerExtension {
		#region Properties
		[
		Category(TypedCategory.Behavior),
		DXTypedStyleDescription(typeof(SeriesSeriesPointsAction), "DelayPercentage"),
		]
		public double DelayPercentage {
			// Matches the style's getter and setter, owner type included, so a trigger writes the
			// same DelayPercentageProperty.
			get { return GetValue<double>(SeriesSeriesPointsAction.DelayPercentageProperty, typeof(SeriesSeriesPointsAction)); }
			set { SetValue(SeriesSeriesPointsAction.DelayPercentageProperty, value); }
		}
		[
		Category(TypedCategory.Behavior),
		DXTypedStyleDescription(typeof(SeriesSeriesPointsAction), "EqualSpeed"),
		]
		public bool EqualSpeed {
			// Same EqualSpeedProperty and owner type as the style member.
			get { return GetValue<bool>(SeriesSeriesPointsAction.EqualSpeedProperty, typeof(SeriesSeriesPointsAction)); }
			set { SetValue(SeriesSeriesPointsAction.EqualSpeedProperty, value); }
		}
		[
		Category(TypedCategory.Behavior),
		DXTypedStyleDescription(typeof(SeriesSeriesPointsAction), "Sequential"),
		]
		public bool Sequential {
			// Same SequentialProperty and owner type as the style member, closing the set of three
			// trigger members.
			get { return GetValue<bool>(SeriesSeriesPointsAction.SequentialProperty, typeof(SeriesSeriesPointsAction)); }
			set { SetValue(SeriesSeriesPointsAction.SequentialProperty, value); }
		}
		#endregion
	}
}
