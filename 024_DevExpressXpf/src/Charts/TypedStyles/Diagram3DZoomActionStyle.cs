/*
 * Gives typed style and trigger access to FinalZoomPercent on Diagram3DZoomAction. The style adds
 * the double member and a MarkupExtension _Source twin, and the trigger extension mirrors only the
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
	/// Narrows the target type to Diagram3DZoomAction, which is also the owner type passed by each
	/// getter below.
	/// </summary>
	public class Diagram3DZoomActionStyle : Diagram3DAnimationActionStyle {
		protected override Type GetTargetType() {
			return typeof(Diagram3DZoomAction);
		}
		#region Properties
		[
		Category(TypedCategory.Behavior),
		DXTypedStyleDescription(typeof(Diagram3DZoomAction), "FinalZoomPercent"),
		]
		public double FinalZoomPercent {
			// Reads and writes the final zoom as a double on FinalZoomPercentProperty.
			get { return GetValue<double>(Diagram3DZoomAction.FinalZoomPercentProperty, typeof(Diagram3DZoomAction)); }
			set { SetValue(Diagram3DZoomAction.FinalZoomPercentProperty, value); }
		}
		[DXTypedStyleDescription(typeof(Diagram3DZoomAction), "FinalZoomPercent")]
		[Category(TypedCategory.Behavior)]
		public MarkupExtension FinalZoomPercent_Source {
			// Routes a MarkupExtension to FinalZoomPercentProperty through GetSource_ and
			// SetSource.
			get { return GetSource_(Diagram3DZoomAction.FinalZoomPercentProperty); }
			set { SetSource(Diagram3DZoomAction.FinalZoomPercentProperty, value); }
		}
		#endregion
	}
	/// <summary>
	/// Trigger side of the same setting, with only the double member.
	/// </summary>
	public class Diagram3DZoomActionTriggerExtension : Diagram3DAnimationActionTriggerExtension {
		#region Properties

		[
		Category(TypedCategory.Behavior),
		DXTypedStyleDescription(typeof(Diagram3DZoomAction), "FinalZoomPercent"),
		]
		public double FinalZoomPercent {
			get { return GetValue<double>(Diagram3DZoomAction.FinalZoomPercentProperty, typeof(Diagram3DZoomAction)); }
			set { SetValue(Diagram3DZoomAction.FinalZoomPercentProperty, value); }
		}

		#endregion
	}
}
