/*
 * Points typed chart styling at Diagram3DAnimationAction: the style class reports that type as its
 * target, and the empty trigger extension is the common base of the 3D action trigger extensions.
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
	/// <summary>
	/// Its only member is the target-type override, which the scroll, perspective, rotation and
	/// zoom action styles override with their own action types.
	/// </summary>
	public class Diagram3DAnimationActionStyle : ChartElementStyle {
		protected override Type GetTargetType() {
			return typeof(Diagram3DAnimationAction);
		}
	}
	public class Diagram3DAnimationActionTriggerExtension : ChartElementTriggerExtension {
	}
}
