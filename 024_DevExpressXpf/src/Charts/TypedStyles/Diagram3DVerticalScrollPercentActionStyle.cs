/*
 * Gives typed style and trigger access to FinalVerticalScrollPercent on
 * Diagram3DVerticalScrollPercentAction, mirroring the horizontal scroll action. The style pairs a
 * double member with a MarkupExtension _Source twin on top of Diagram3DAnimationActionStyle. The
 * trigger extension, derived from Diagram3DAnimationActionTriggerExtension, carries only the
 * double.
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
	/// Overrides the target type with Diagram3DVerticalScrollPercentAction; every getter here
	/// passes that same type as owner.
	/// </summary>
	public class Diagram3DVerticalScrollPercentActionStyle : Diagram3DAnimationActionStyle {
		protected override Type GetTargetType() {
			return typeof(Diagram3DVerticalScrollPercentAction);
		}
		#region Properties
		[
		Category(TypedCategory.Behavior),
		DXTypedStyleDescription(typeof(Diagram3DVerticalScrollPercentAction), "FinalVerticalScrollPercent"),
		]
		public double FinalVerticalScrollPercent {
			// Reads the final vertical percentage as a double through GetValue and writes it
			// through SetValue on FinalVerticalScrollPercentProperty.
			get { return GetValue<double>(Diagram3DVerticalScrollPercentAction.FinalVerticalScrollPercentProperty, typeof(Diagram3DVerticalScrollPercentAction)); }
			set { SetValue(Diagram3DVerticalScrollPercentAction.FinalVerticalScrollPercentProperty, value); }
		}
		[DXTypedStyleDescription(typeof(Diagram3DVerticalScrollPercentAction), "FinalVerticalScrollPercent")]
		[Category(TypedCategory.Behavior)]
		public MarkupExtension FinalVerticalScrollPercent_Source {
			// The _Source twin addresses the same dependency property as the double member, but
			// its value is a MarkupExtension handled by GetSource_ and SetSource.
			get { return GetSource_(Diagram3DVerticalScrollPercentAction.FinalVerticalScrollPercentProperty); }
			set { SetSource(Diagram3DVerticalScrollPercentAction.FinalVerticalScrollPercentProperty, value); }
		}
		#endregion
	}
	/// <summary>
	/// Trigger counterpart: the same double member and dependency property, with no MarkupExtension
	/// entry point.
	/// </summary>
	public class Diagram3DVerticalScrollPercentActionTriggerExtension : Diagram3DAnimationActionTriggerExtension {
		#region Properties
		[
		Category(TypedCategory.Behavior),
		DXTypedStyleDescription(typeof(Diagram3DVerticalScrollPercentAction), "FinalVerticalScrollPercent"),
		]
		public double FinalVerticalScrollPercent {
			get { return GetValue<double>(Diagram3DVerticalScrollPercentAction.FinalVerticalScrollPercentProperty, typeof(Diagram3DVerticalScrollPercentAction)); }
			set { SetValue(Diagram3DVerticalScrollPercentAction.FinalVerticalScrollPercentProperty, value); }
		}
		#endregion
	}
}
