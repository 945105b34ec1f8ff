/*
 * Retargets ButtonStyle's Button members to MediaButton by overriding GetTargetType; the Next,
 * Previous and Stop media button styles derive from it and retarget again.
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
	public class MediaButtonStyle : System.Windows.Controls.TypedStyles.ButtonStyle {
		protected override Type GetTargetType() {
			return typeof(MediaButton);
		}
	} 
}
