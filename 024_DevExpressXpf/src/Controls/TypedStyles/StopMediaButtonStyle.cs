/*
 * Returns StopMediaButton from GetTargetType and otherwise inherits all button members of
 * MediaButtonStyle unchanged.
 */
using DevExpress.Xpf.Controls;
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Controls.TypedStyles;
using System.Windows.Markup;
namespace DevExpress.Xpf.Controls.TypedStyles {
	[EditorBrowsable(EditorBrowsableState.Never)]
	[Browsable(false)]
	public class StopMediaButtonStyle : MediaButtonStyle {
		/// <summary>
		/// Overrides MediaButtonStyle's MediaButton with StopMediaButton.
		/// </summary>
		protected override Type GetTargetType() {
			return typeof(StopMediaButton);
		}
	} 
}
