/*
 * Exposes four SeriesPointAnimation settings as typed style members: the initial numerical
 * argument and value, the initial rotation and the target point. Each member reads through
 * GetValue with SeriesPointAnimation as owner type and writes through SetValue. Each has a _Source
 * twin that sends a MarkupExtension through GetSource_ and SetSource to the same dependency
 * property. Only the style class is declared here.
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
	/// Derives from ChartAnimationStyle and reports SeriesPointAnimation as its target, the same
	/// owner type passed by every getter below.
	/// </summary>
	public class SeriesPointAnimationStyle : ChartAnimationStyle {
		protected override Type GetTargetType() {
			return typeof(SeriesPointAnimation);
		}
		#region Properties
		/// <summary>
		/// Category and description attributes follow the pattern used throughout these styles,
		/// naming the SeriesPointAnimation member by a string equal to the property name.
		/// </summary>
		[
		Category(TypedCategory.Behavior),
		DXTypedStyleDescription(typeof(SeriesPointAnimation), "InitialNumericalArgument"),
		]
		public Nullable<double> InitialNumericalArgument {
			// Typed as Nullable<double>, so the setter accepts null as a value distinct from 0,
			// and callers reading the property must handle a result without a value.
			get { return GetValue<Nullable<double>>(SeriesPointAnimation.InitialNumericalArgumentProperty, typeof(SeriesPointAnimation)); }
			set { SetValue(SeriesPointAnimation.InitialNumericalArgumentProperty, value); }
		}
		[DXTypedStyleDescription(typeof(SeriesPointAnimation), "InitialNumericalArgument")]
		[Category(TypedCategory.Behavior)]
		public MarkupExtension InitialNumericalArgument_Source {
			// The twin for the argument returns and stores a MarkupExtension rather than a
			// nullable double.
			get { return GetSource_(SeriesPointAnimation.InitialNumericalArgumentProperty); }
			set { SetSource(SeriesPointAnimation.InitialNumericalArgumentProperty, value); }
		}
		[
		Category(TypedCategory.Behavior),
		DXTypedStyleDescription(typeof(SeriesPointAnimation), "InitialNumericalValue"),
		]
		public Nullable<double> InitialNumericalValue {
			// Also Nullable<double>, so the initial value and the initial argument both allow null
			// alongside ordinary doubles.
			get { return GetValue<Nullable<double>>(SeriesPointAnimation.InitialNumericalValueProperty, typeof(SeriesPointAnimation)); }
			set { SetValue(SeriesPointAnimation.InitialNumericalValueProperty, value); }
		}
		[DXTypedStyleDescription(typeof(SeriesPointAnimation), "InitialNumericalValue")]
		[Category(TypedCategory.Behavior)]
		public MarkupExtension InitialNumericalValue_Source {
			// Routes a MarkupExtension to InitialNumericalValueProperty in place of a literal
			// nullable double.
			get { return GetSource_(SeriesPointAnimation.InitialNumericalValueProperty); }
			set { SetSource(SeriesPointAnimation.InitialNumericalValueProperty, value); }
		}
		[
		Category(TypedCategory.Behavior),
		DXTypedStyleDescription(typeof(SeriesPointAnimation), "InitialRotation"),
		]
		public AnimationRotation InitialRotation {
			// Uses AnimationRotation like the 3D diagram styles, but keyed on
			// SeriesPointAnimation.InitialRotationProperty, so it is a separate setting from
			// Diagram3DAnimation's rotation.
			get { return GetValue<AnimationRotation>(SeriesPointAnimation.InitialRotationProperty, typeof(SeriesPointAnimation)); }
			set { SetValue(SeriesPointAnimation.InitialRotationProperty, value); }
		}
		[DXTypedStyleDescription(typeof(SeriesPointAnimation), "InitialRotation")]
		[Category(TypedCategory.Behavior)]
		public MarkupExtension InitialRotation_Source {
			// Stores a MarkupExtension for the rotation through SetSource and reads it back
			// through GetSource_.
			get { return GetSource_(SeriesPointAnimation.InitialRotationProperty); }
			set { SetSource(SeriesPointAnimation.InitialRotationProperty, value); }
		}
		[
		Category(TypedCategory.Behavior),
		DXTypedStyleDescription(typeof(SeriesPointAnimation), "TargetSeriesPoint"),
		]
		public SeriesPoint TargetSeriesPoint {
			// Holds a SeriesPoint object reference, which names the point the animation targets.
			get { return GetValue<SeriesPoint>(SeriesPointAnimation.TargetSeriesPointProperty, typeof(SeriesPointAnimation)); }
			set { SetValue(SeriesPointAnimation.TargetSeriesPointProperty, value); }
		}
		[DXTypedStyleDescription(typeof(SeriesPointAnimation), "TargetSeriesPoint")]
		[Category(TypedCategory.Behavior)]
		public MarkupExtension TargetSeriesPoint_Source {
			// Lets a MarkupExtension supply the target point instead of a direct SeriesPoint
			// reference.
			get { return GetSource_(SeriesPointAnimation.TargetSeriesPointProperty); }
			set { SetSource(SeriesPointAnimation.TargetSeriesPointProperty, value); }
		}
		#endregion
	}
}
