/*
 * Gives typed style and trigger access to FinalPerspectiveAngle on Diagram3DPerspectiveAction. The
 * style adds a double member and its MarkupExtension _Source twin on top of
 * Diagram3DAnimationActionStyle. The trigger extension mirrors only the double member.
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
	/// Replaces the base target type with Diagram3DPerspectiveAction, which is also the owner type
	/// every getter here passes.
	/// </summary>
	public class Diagram3DPerspectiveActionStyle : Diagram3DAnimationActionStyle {
		protected override Type GetTargetType() {
			return typeof(Diagram3DPerspectiveAction);
		}
		#region Properties
		[
		Category(TypedCategory.Behavior),
		DXTypedStyleDescription(typeof(Diagram3DPerspectiveAction), "FinalPerspectiveAngle"),
		]
		public double FinalPerspectiveAngle {
			// Reads the angle as a double from FinalPerspectiveAngleProperty, using the same owner
			// type that GetTargetType returns.
			get { return GetValue<double>(Diagram3DPerspectiveAction.FinalPerspectiveAngleProperty, typeof(Diagram3DPerspectiveAction)); }
			set { SetValue(Diagram3DPerspectiveAction.FinalPerspectiveAngleProperty, value); }
		}
		[DXTypedStyleDescription(typeof(Diagram3DPerspectiveAction), "FinalPerspectiveAngle")]
		[Category(TypedCategory.Behavior)]
		public MarkupExtension FinalPerspectiveAngle_Source {
			// Lets a MarkupExtension feed FinalPerspectiveAngleProperty instead of a literal
			// angle.
			get { return GetSource_(Diagram3DPerspectiveAction.FinalPerspectiveAngleProperty); }
			set { SetSource(Diagram3DPerspectiveAction.FinalPerspectiveAngleProperty, value); }
		}
		#endregion
	}
	/// <summary>
	/// Trigger counterpart that writes the same dependency property through a double member only.
	/// </summary>
	public class Diagram3DPerspectiveActionTriggerExtension : Diagram3DAnimationActionTriggerExtension {
		#region Properties
		[
		Category(TypedCategory.Behavior),
		DXTypedStyleDescription(typeof(Diagram3DPerspectiveAction), "FinalPerspectiveAngle"),
		]
		public double FinalPerspectiveAngle {
			get { return GetValue<double>(Diagram3DPerspectiveAction.FinalPerspectiveAngleProperty, typeof(Diagram3DPerspectiveAction)); }
			set { SetValue(Diagram3DPerspectiveAction.FinalPerspectiveAngleProperty, value); }
		}
		#endregion
	}
}
