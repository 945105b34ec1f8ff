/*
 * Gives typed style and trigger access to FinalHorizontalScrollPercent on
 * Diagram3DHorizontalScrollPercentAction. The style derives from Diagram3DAnimationActionStyle,
 * overrides the target type and pairs the double property with a MarkupExtension _Source twin. The
 * trigger extension derives from Diagram3DAnimationActionTriggerExtension and exposes only the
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
	/// Its base declares only GetTargetType, which this class overrides with the more specific
	/// action type.
	/// </summary>
	public class Diagram3DHorizontalScrollPercentActionStyle : Diagram3DAnimationActionStyle {
		protected override Type GetTargetType() {
			return typeof(Diagram3DHorizontalScrollPercentAction);
		}
		#region Properties
		[
		Category(TypedCategory.Behavior),
		DXTypedStyleDescription(typeof(Diagram3DHorizontalScrollPercentAction), "FinalHorizontalScrollPercent"),
		]
		public double FinalHorizontalScrollPercent {
			// Reads through GetValue with Diagram3DHorizontalScrollPercentAction as owner type,
			// the same type that GetTargetType returns.
			get { return GetValue<double>(Diagram3DHorizontalScrollPercentAction.FinalHorizontalScrollPercentProperty, typeof(Diagram3DHorizontalScrollPercentAction)); }
			set { SetValue(Diagram3DHorizontalScrollPercentAction.FinalHorizontalScrollPercentProperty, value); }
		}
		[DXTypedStyleDescription(typeof(Diagram3DHorizontalScrollPercentAction), "FinalHorizontalScrollPercent")]
		[Category(TypedCategory.Behavior)]
		public MarkupExtension FinalHorizontalScrollPercent_Source {
			// Reads and writes a MarkupExtension for the same FinalHorizontalScrollPercentProperty
			// that the double member writes.
			get { return GetSource_(Diagram3DHorizontalScrollPercentAction.FinalHorizontalScrollPercentProperty); }
			set { SetSource(Diagram3DHorizontalScrollPercentAction.FinalHorizontalScrollPercentProperty, value); }
		}
		#endregion
	}
	/// <summary>
	/// Exposes a plain double member keyed on the same dependency property, with no _Source twin.
	/// </summary>
	public class Diagram3DHorizontalScrollPercentActionTriggerExtension : Diagram3DAnimationActionTriggerExtension {
		#region Properties
		[
		Category(TypedCategory.Behavior),
		DXTypedStyleDescription(typeof(Diagram3DHorizontalScrollPercentAction), "FinalHorizontalScrollPercent"),
		]
		public double FinalHorizontalScrollPercent {
			get { return GetValue<double>(Diagram3DHorizontalScrollPercentAction.FinalHorizontalScrollPercentProperty, typeof(Diagram3DHorizontalScrollPercentAction)); }
			set { SetValue(Diagram3DHorizontalScrollPercentAction.FinalHorizontalScrollPercentProperty, value); }
		}
		#endregion
	}
}
