/*
 * Gives typed style and trigger access to the Rotation setting of Diagram3DRotationAction. The
 * style exposes Rotation as AnimationRotation plus a MarkupExtension _Source twin; the trigger
 * extension exposes only the typed member.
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
using System.Windows.Media.Imaging;
using System.ComponentModel;
namespace DevExpress.Xpf.Charts.TypedStyles {
	/// <summary>
	/// Derives from Diagram3DAnimationActionStyle and narrows the target to
	/// Diagram3DRotationAction.
	/// </summary>
	public class Diagram3DRotationActionStyle : Diagram3DAnimationActionStyle {
		protected override Type GetTargetType() {
			return typeof(Diagram3DRotationAction);
		}
		#region Properties
		[
		Category(TypedCategory.Behavior),
		DXTypedStyleDescription(typeof(Diagram3DRotationAction), "Rotation"),
		]
		public AnimationRotation Rotation {
			// Typed as AnimationRotation, the same type that Diagram3DAnimationStyle uses for its
			// InitialRotation, but keyed on Diagram3DRotationAction.RotationProperty.
			get { return GetValue<AnimationRotation>(Diagram3DRotationAction.RotationProperty, typeof(Diagram3DRotationAction)); }
			set { SetValue(Diagram3DRotationAction.RotationProperty, value); }
		}
		[DXTypedStyleDescription(typeof(Diagram3DRotationAction), "Rotation")]
		[Category(TypedCategory.Behavior)]
		public MarkupExtension Rotation_Source {
			// Reads and writes a MarkupExtension for RotationProperty through GetSource_ and
			// SetSource.
			get { return GetSource_(Diagram3DRotationAction.RotationProperty); }
			set { SetSource(Diagram3DRotationAction.RotationProperty, value); }
		}
		#endregion
	}
	/// <summary>
	/// Exposes the typed Rotation member only, on the same dependency property and owner type.
	/// </summary>
	public class Diagram3DRotationActionTriggerExtension : Diagram3DAnimationActionTriggerExtension {
		#region Properties
		[
		Category(TypedCategory.Behavior),
		DXTypedStyleDescription(typeof(Diagram3DRotationAction), "Rotation"),
		]
		public AnimationRotation Rotation {
			get { return GetValue<AnimationRotation>(Diagram3DRotationAction.RotationProperty, typeof(Diagram3DRotationAction)); }
			set { SetValue(Diagram3DRotationAction.RotationProperty, value); }
		}
		#endregion
	}
}
