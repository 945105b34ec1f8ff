/*
 * An empty subclass of MediaButtonTriggerExtension: all its members are the Button and ButtonBase
 * ones it inherits.
 */
using DevExpress.Xpf.Controls;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Controls.TypedStyles;
using System.Windows.Markup;
namespace DevExpress.Xpf.Controls.TypedStyles {
	[EditorBrowsable(EditorBrowsableState.Never)]
	[Browsable(false)]
	public class PreviousMediaButtonTriggerExtension : MediaButtonTriggerExtension {
	} 
}
