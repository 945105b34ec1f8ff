/*
 * Mirrors ButtonStyle's Button members on top of ButtonBaseTriggerExtension as plain bool
 * properties backed by the inherited GetValue<bool> and SetValue. It has no _Source twins and no
 * GetTargetType override, but it adds IsDefaulted, which ButtonStyle lacks.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.TypedStyles;
namespace System.Windows.Controls.TypedStyles { 
	public class ButtonTriggerExtension : System.Windows.Controls.Primitives.TypedStyles.ButtonBaseTriggerExtension {
	#region Dependency Properties
			[Description("Gets or sets a value that indicates whether a \"System.Windows.Controls.Button\"  is a Cancel button. A user can activate the Cancel button by pressing the ESC key.  ")]
			public bool IsCancel { 
				get { return GetValue<bool>(Button.IsCancelProperty, typeof(Button)); }
				set { SetValue(Button.IsCancelProperty, value); } 
			}
			[Description("Gets or sets a value that indicates whether a \"System.Windows.Controls.Button\"  is the default button. A user invokes the default button by pressing the ENTER key.   ")]
			public bool IsDefault { 
				get { return GetValue<bool>(Button.IsDefaultProperty, typeof(Button)); }
				set { SetValue(Button.IsDefaultProperty, value); } 
			}
			/// <summary>
			/// Differs from IsDefault: IsDefault is what a button is set to, while IsDefaulted is
			/// what Button works out at run time from IsDefault and keyboard focus.
			/// </summary>
			[Description("Gets a value that indicates whether a \"System.Windows.Controls.Button\"  is the button that is activated when a user presses ENTER.   ")]
			public bool IsDefaulted { 
				get { return GetValue<bool>(Button.IsDefaultedProperty, typeof(Button)); }
				set { SetValue(Button.IsDefaultedProperty, value); } 
			}
		#endregion
	}
}
