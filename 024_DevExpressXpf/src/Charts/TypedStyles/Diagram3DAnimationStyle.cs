/*
 * Exposes the five starting settings of a Diagram3DAnimation (horizontal and vertical scroll
 * percent, perspective angle, rotation and zoom percent) as typed members for styles and for
 * triggers. Each style property reads through GetValue, given both the dependency property and the
 * Diagram3DAnimation owner type, and writes through SetValue. Each also has a _Source twin that
 * sends a MarkupExtension through GetSource_ and SetSource to the same dependency property. The
 * trigger extension repeats the five typed members without _Source twins and adds an Actions
 * collection, which the style class does not expose.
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
	/// Adds the Diagram3DAnimation-specific members on top of ChartAnimationStyle.
	/// </summary>
	public class Diagram3DAnimationStyle : ChartAnimationStyle {
		/// <summary>
		/// Every getter below passes this same type to GetValue, so the target type and the owner
		/// type stay in agreement; a new member added here should follow that pattern.
		/// </summary>
		protected override Type GetTargetType() {
			return typeof(Diagram3DAnimation);
		}
		#region Properties
		/// <summary>
		/// Category puts the member under Behavior in property grids, and DXTypedStyleDescription
		/// names the matching Diagram3DAnimation member with a string equal to this property's
		/// name.
		/// </summary>
		[
		Category(TypedCategory.Behavior),
		DXTypedStyleDescription(typeof(Diagram3DAnimation), "InitialHorizontalScrollPercent"),
		]
		public double InitialHorizontalScrollPercent {
			// Reads the stored value as a double, with the lookup tied to Diagram3DAnimation
			// through the explicit owner type.
			get { return GetValue<double>(Diagram3DAnimation.InitialHorizontalScrollPercentProperty, typeof(Diagram3DAnimation)); }
			// Stores a literal value under the same dependency property that
			// InitialHorizontalScrollPercent_Source addresses, so both members configure a single
			// target setting.
			set { SetValue(Diagram3DAnimation.InitialHorizontalScrollPercentProperty, value); }
		}
		/// <summary>
		/// Carries the same description and category attributes as the double property it pairs
		/// with, so the twin is described and grouped the same way.
		/// </summary>
		[DXTypedStyleDescription(typeof(Diagram3DAnimation), "InitialHorizontalScrollPercent")]
		[Category(TypedCategory.Behavior)]
		public MarkupExtension InitialHorizontalScrollPercent_Source {
			// Returns whatever GetSource_ holds for the dependency property, typed as
			// MarkupExtension rather than double.
			get { return GetSource_(Diagram3DAnimation.InitialHorizontalScrollPercentProperty); }
			// Hands a MarkupExtension, for example a Binding or a resource reference, to SetSource
			// in place of a literal double for the same dependency property.
			set { SetSource(Diagram3DAnimation.InitialHorizontalScrollPercentProperty, value); }
		}
		[
		Category(TypedCategory.Behavior),
		DXTypedStyleDescription(typeof(Diagram3DAnimation), "InitialPerspectiveAngle"),
		]
		public double InitialPerspectiveAngle {
			// Same read and write pattern as the scroll percent above, keyed on
			// InitialPerspectiveAngleProperty.
			get { return GetValue<double>(Diagram3DAnimation.InitialPerspectiveAngleProperty, typeof(Diagram3DAnimation)); }
			set { SetValue(Diagram3DAnimation.InitialPerspectiveAngleProperty, value); }
		}
		[DXTypedStyleDescription(typeof(Diagram3DAnimation), "InitialPerspectiveAngle")]
		[Category(TypedCategory.Behavior)]
		public MarkupExtension InitialPerspectiveAngle_Source {
			get { return GetSource_(Diagram3DAnimation.InitialPerspectiveAngleProperty); }
			set { SetSource(Diagram3DAnimation.InitialPerspectiveAngleProperty, value); }
		}
		[
		Category(TypedCategory.Behavior),
		DXTypedStyleDescription(typeof(Diagram3DAnimation), "InitialRotation"),
		]
		public AnimationRotation InitialRotation {
			// Unlike the four double settings, rotation is typed as AnimationRotation, so GetValue
			// is called with that type argument; its _Source twin still accepts any
			// MarkupExtension.
			get { return GetValue<AnimationRotation>(Diagram3DAnimation.InitialRotationProperty, typeof(Diagram3DAnimation)); }
			set { SetValue(Diagram3DAnimation.InitialRotationProperty, value); }
		}
		[DXTypedStyleDescription(typeof(Diagram3DAnimation), "InitialRotation")]
		[Category(TypedCategory.Behavior)]
		public MarkupExtension InitialRotation_Source {
			get { return GetSource_(Diagram3DAnimation.InitialRotationProperty); }
			set { SetSource(Diagram3DAnimation.InitialRotationProperty, value); }
		}
		[
		Category(TypedCategory.Behavior),
		DXTypedStyleDescription(typeof(Diagram3DAnimation), "InitialVerticalScrollPercent"),
		]
		public double InitialVerticalScrollPercent {
			// Vertical scroll follows the horizontal one exactly, only keyed on
			// InitialVerticalScrollPercentProperty.
			get { return GetValue<double>(Diagram3DAnimation.InitialVerticalScrollPercentProperty, typeof(Diagram3DAnimation)); }
			set { SetValue(Diagram3DAnimation.InitialVerticalScrollPercentProperty, value); }
		}
		[DXTypedStyleDescription(typeof(Diagram3DAnimation), "InitialVerticalScrollPercent")]
		[Category(TypedCategory.Behavior)]
		public MarkupExtension InitialVerticalScrollPercent_Source {
			get { return GetSource_(Diagram3DAnimation.InitialVerticalScrollPercentProperty); }
			set { SetSource(Diagram3DAnimation.InitialVerticalScrollPercentProperty, value); }
		}
		[
		Category(TypedCategory.Behavior),
		DXTypedStyleDescription(typeof(Diagram3DAnimation), "InitialZoomPercent"),
		]
		public double InitialZoomPercent {
			// Zoom is the last double setting and is keyed on InitialZoomPercentProperty.
			get { return GetValue<double>(Diagram3DAnimation.InitialZoomPercentProperty, typeof(Diagram3DAnimation)); }
			set { SetValue(Diagram3DAnimation.InitialZoomPercentProperty, value); }
		}
		[DXTypedStyleDescription(typeof(Diagram3DAnimation), "InitialZoomPercent")]
		[Category(TypedCategory.Behavior)]
		public MarkupExtension InitialZoomPercent_Source {
			get { return GetSource_(Diagram3DAnimation.InitialZoomPercentProperty); }
			set { SetSource(Diagram3DAnimation.InitialZoomPercentProperty, value); }
		}
		#endregion
	}
	/// <summary>
	/// Trigger-side counterpart of Diagram3DAnimationStyle. Its five typed members use the same
	/// Diagram3DAnimation dependency properties and owner type, so a trigger and a style address
	/// the same settings.
	/// </summary>
	public class Diagram3DAnimationTriggerExtension : ChartAnimationTriggerExtension {
		#region Properties

		#region Diagram3DAnimationProperties

		[
		Category(TypedCategory.Behavior),
		DXTypedStyleDescription(typeof(Diagram3DAnimation), "InitialHorizontalScrollPercent"),
		]
		public double InitialHorizontalScrollPercent {
			// The getter and setter match the style class line for line, using the GetValue and
			// SetValue that the base chain supplies.
			get { return GetValue<double>(Diagram3DAnimation.InitialHorizontalScrollPercentProperty, typeof(Diagram3DAnimation)); }
			set { SetValue(Diagram3DAnimation.InitialHorizontalScrollPercentProperty, value); }
		}
		[
		Category(TypedCategory.Behavior),
		DXTypedStyleDescription(typeof(Diagram3DAnimation), "InitialPerspectiveAngle"),
		]
		public double InitialPerspectiveAngle {
			get { return GetValue<double>(Diagram3DAnimation.InitialPerspectiveAngleProperty, typeof(Diagram3DAnimation)); }
			set { SetValue(Diagram3DAnimation.InitialPerspectiveAngleProperty, value); }
		}
		[
		Category(TypedCategory.Behavior),
		DXTypedStyleDescription(typeof(Diagram3DAnimation), "InitialRotation"),
		]
		public AnimationRotation InitialRotation {
			get { return GetValue<AnimationRotation>(Diagram3DAnimation.InitialRotationProperty, typeof(Diagram3DAnimation)); }
			set { SetValue(Diagram3DAnimation.InitialRotationProperty, value); }
		}
		[
		Category(TypedCategory.Behavior),
		DXTypedStyleDescription(typeof(Diagram3DAnimation), "InitialVerticalScrollPercent"),
		]
		public double InitialVerticalScrollPercent {
			get { return GetValue<double>(Diagram3DAnimation.InitialVerticalScrollPercentProperty, typeof(Diagram3DAnimation)); }
			set { SetValue(Diagram3DAnimation.InitialVerticalScrollPercentProperty, value); }
		}
		[
		Category(TypedCategory.Behavior),
		DXTypedStyleDescription(typeof(Diagram3DAnimation), "InitialZoomPercent"),
		]
		public double InitialZoomPercent {
			get { return GetValue<double>(Diagram3DAnimation.InitialZoomPercentProperty, typeof(Diagram3DAnimation)); }
			set { SetValue(Diagram3DAnimation.InitialZoomPercentProperty, value); }
		}

		#endregion

		#region Diagram3DAnimationTriggerExtension

		/// <summary>
		/// Actions is the only member here grouped under Elements rather than Behavior.
		/// </summary>
		[
		Category(TypedCategory.Elements),
		DXTypedStyleDescription(typeof(Diagram3DAnimation), "Actions"),
		]
		public Diagram3DAnimationActionCollection Actions {
			// The setter replaces the whole Diagram3DAnimationActionCollection stored under
			// ActionsProperty; items are not added one at a time through this member.
			get { return GetValue<Diagram3DAnimationActionCollection>(Diagram3DAnimation.ActionsProperty, typeof(Diagram3DAnimation)); }
			set { SetValue(Diagram3DAnimation.ActionsProperty, value); }
		}

		#endregion

		#endregion
	}
}
