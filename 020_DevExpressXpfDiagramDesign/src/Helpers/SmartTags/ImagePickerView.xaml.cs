/*
 * Code-behind for the image picker content. The select button gets focus once the view loads.
 * Clicking it sets DialogResult true on the hosting window, which ends ShowDialog with the current
 * item as the selection.
 */
using DevExpress.Internal;
using DevExpress.Xpf.Diagram.Native;
using System.Windows;
using System.Windows.Controls;
using DevExpress.Xpf.Core;

namespace DevExpress.Xpf.Diagram.Design.Helpers.SmartTags {
	public partial class ImagePickerView : UserControl {
		public ImagePickerView() {
			InitializeComponent();
			Loaded += OnLoaded;
		}
		void OnLoaded(object sender, RoutedEventArgs e) {
			selectBtn.Focus();
		}
		void SelectButton_Click(object sender, RoutedEventArgs e) {
			Window.GetWindow(this).Do(x => x.DialogResult = true);
		}
	}
}
