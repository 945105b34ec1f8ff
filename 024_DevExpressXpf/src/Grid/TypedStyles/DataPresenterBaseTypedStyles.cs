/*
 * Gives the grid's data presenter a style with its own target type and an empty trigger extension.
 */
namespace DevExpress.Xpf.Grid.TypedStyles {
	using System;
	using System.Windows;
	using System.Windows.Controls;
	using System.Windows.Controls.TypedStyles;
	public class DataPresenterBaseStyle : ContentControlStyle {
		protected override Type GetTargetType() { return typeof(DataPresenterBase); }
	}
	public class DataPresenterBaseTriggerExtension : ContentControlTriggerExtension {
	}
}
