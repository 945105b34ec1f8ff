/*
 * Adds Button's own members to ButtonBaseStyle and reports Button from GetTargetType. IsCancel and
 * IsDefault each come as a typed bool member plus a _Source twin that takes a MarkupExtension. The
 * bool members read through the inherited GetValue<bool> with Button as owner and write through
 * SetValue. The _Source members use GetSource_ and SetSource under the same dependency property,
 * so both members of a pair address one property.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls.TypedStyles;
namespace System.Windows.Controls.TypedStyles {
	public class ButtonStyle : System.Windows.Controls.Primitives.TypedStyles.ButtonBaseStyle {
		/// <summary>
		/// MediaButtonStyle overrides this again with MediaButton, and its subclasses override it
		/// once more.
		/// </summary>
		protected override Type GetTargetType() {
			return typeof(Button);
		}
		#region Dependency Properties
			[Description("Gets or sets a value that indicates whether a \"System.Windows.Controls.Button\"  is a Cancel button. A user can activate the Cancel button by pressing the ESC key.  ")]
			public bool IsCancel { 
				get { return GetValue<bool>(Button.IsCancelProperty, typeof(Button)); }
				set { SetValue(Button.IsCancelProperty, value); } 
			}
			/// <summary>
			/// Passing a MarkupExtension such as a Binding here, instead of a fixed bool, goes to
			/// SetSource under the same Button.IsCancelProperty key.
			/// </summary>
			[Description("Gets or sets a value that indicates whether a \"System.Windows.Controls.Button\"  is a Cancel button. A user can activate the Cancel button by pressing the ESC key.  ")]
			public System.Windows.Markup.MarkupExtension IsCancel_Source {
				get { return GetSource_(Button.IsCancelProperty); }
				set { SetSource(Button.IsCancelProperty, value); }
			}
			[Description("Gets or sets a value that indicates whether a \"System.Windows.Controls.Button\"  is the default button. A user invokes the default button by pressing the ENTER key.   ")]
			public bool IsDefault { 
				get { return GetValue<bool>(Button.IsDefaultProperty, typeof(Button)); }
				set { SetValue(Button.IsDefaultProperty, value); } 
			}
			/// <summary>
			/// Twin of IsDefault; reading it back returns the stored markup extension from
			/// GetSource_, not a bool.
			/// </summary>
			[Description("Gets or sets a value that indicates whether a \"System.Windows.Controls.Button\"  is the default button. A user invokes the default button by pressing the ENTER key.   ")]
			public System.Windows.Markup.MarkupExtension IsDefault_Source {
				get { return GetSource_(Button.IsDefaultProperty); }
				set { SetSource(Button.IsDefaultProperty, value); }
			}
		#endregion
	} 
}
