/*
 * Shows a modal image picker over a window and returns the chosen image URI. The URIs are wrapped
 * in a collection view that becomes the picker's data context. The view's current item is read
 * back as the selection once the dialog closes.
 */
using System;
using System.Windows;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Data;
using DevExpress.Internal;
using DevExpress.Mvvm.UI.Native.ViewGenerator.Model;
using DevExpress.Xpf.Diagram.Design.Helpers.SmartTags;
using DevExpress.Xpf.Core;
using DevExpress.Xpf.Diagram.Native;
using DevExpress.Xpf.Core.Design;
namespace DevExpress.Xpf.Diagram.Design {
	public static class DiagramImagePickerHelper {
		public static object ShowImagePicker(Window owner, IEnumerable<Uri> resources) {
			var collectionView = new CollectionView(resources);
			var window = CreateImagePickerWindow(collectionView);
			window.Owner = owner;
			// Copies the owner's theme name onto the picker so the dialog matches the window it
			// opens over.
			owner.Do(x=>ThemeManager.SetThemeName(window, ThemeManager.GetThemeName(x)));
			// ShowDialog returns true only when the picker view sets DialogResult; any other close
			// returns null.
			if(window.ShowDialog() == true)
				return collectionView.CurrentItem;
			return null;
		}
		static Window CreateImagePickerWindow(ICollectionView resources) {
			return new DXWindow() {
				Width = 700,
				Height = 500,
				WindowStyle = WindowStyle.ToolWindow,
				ResizeMode = ResizeMode.NoResize,
				ShowInTaskbar = false,
				Title = "Insert Image",
				WindowStartupLocation = WindowStartupLocation.CenterOwner,
				Content = new ImagePickerView(),
				DataContext = resources
			};
		}
		/// <summary>
		/// The URIs are copied into an array, so later picker calls reuse one fixed list.
		/// </summary>
		public static IEnumerable<Uri> GetImagesUri(IEditingContext context) {
			return ImageResourceHelper.GetImageUris(context).ToArray();
		}
	}
}
