/*
 * Registers six smart-tag property-line providers, one each for the NavBar control, its items, its
 * groups and its explorer-bar, side-bar and navigation-pane views, with the shared
 * framework-element smart-tag properties view model.
 */
namespace DevExpress.Xpf.NavBar.Design.SmartTags {
	static class NavBarPropertyLinesRegistrator {
		/// <summary>
		/// Each registration calls the same static method with a new provider and the same true
		/// flag, so supporting another element means adding one similar line here.
		/// </summary>
		public static void RegisterPropertyLines() {
			DevExpress.Xpf.Core.Design.FrameworkElementSmartTagPropertiesViewModel.RegisterPropertyLineProvider(new NavBarControlPropertyLinesProvider(), true);
			DevExpress.Xpf.Core.Design.FrameworkElementSmartTagPropertiesViewModel.RegisterPropertyLineProvider(new NavBarItemPropertyLinesProvider(), true);
			DevExpress.Xpf.Core.Design.FrameworkElementSmartTagPropertiesViewModel.RegisterPropertyLineProvider(new NavBarGroupPropertyLinesProvider(), true);
			DevExpress.Xpf.Core.Design.FrameworkElementSmartTagPropertiesViewModel.RegisterPropertyLineProvider(new ExplorerBarViewPropertyLinesProvider(), true);
			DevExpress.Xpf.Core.Design.FrameworkElementSmartTagPropertiesViewModel.RegisterPropertyLineProvider(new SideBarViewPropertyLinesProvider(), true);
			DevExpress.Xpf.Core.Design.FrameworkElementSmartTagPropertiesViewModel.RegisterPropertyLineProvider(new NavigationPaneViewProperyLinesProvider(), true);
		}
	}
}
