/*
 * Gives pie segment presentation controls a trigger extension type inheriting everything from
 * ControlTriggerExtension.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.TypedStyles;
namespace DevExpress.Xpf.Map.TypedStyles {
	public class PieSegmentPresentationControlTriggerExtension : ControlTriggerExtension {
		public PieSegmentPresentationControlTriggerExtension() : base() { }
	}
}
