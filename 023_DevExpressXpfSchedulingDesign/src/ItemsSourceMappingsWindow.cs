/*
 * Shows the items-source mappings dialog modally and returns its nullable result. DTE info is
 * queried first and released in the finally block, so it is released even if building or showing
 * the window throws. The window binds to the view model, and its configurator content binds to
 * that model's ContentViewModel.
 */
using System;
using DevExpress.Design.UI;
namespace DevExpress.Xpf.Scheduling.Design {
	internal static class ItemsSourceMappingsWindow {
		public static bool? Show(IServiceProvider serviceProvider, ItemsSourceMappingsContextBase context) {
			Platform.QueryDTEInfo();
			try {
				using (new ThemedResources(serviceProvider, false)) {
					DXDesignWindow window = new DXDesignWindow();
					ItemsSourceMappingsViewModel viewModel = new ItemsSourceMappingsViewModel(window, context);
					window.DataContext = viewModel;
					window.Content = new ItemsSourceMappingsConfigurator() {
						DataContext = viewModel.ContentViewModel
					};
					return DXDesignWindow.ShowModal(window, Platform.IsVS2013OrAbove);
				}
			} finally {
				Platform.ReleaseDTEInfo();
			}
		}
	}
}
