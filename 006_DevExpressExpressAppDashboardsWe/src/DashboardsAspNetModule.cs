/*
 * Adds a dashboard viewer to XAF web applications. On Setup it subscribes to the application's
 * DetailViewCreated event. Whenever a detail view with the Id "DashboardViewer_DetailView" is
 * created, it adds a WebDashboardViewerViewItem to it and sets that item up with the view's object
 * space and the application. The module also registers the web dashboard controllers and a
 * resource localizer. It owns one lazily created DataSourceStorage, which the view item's default
 * GetDataSourceStorage finds through FindModule and hands to each dashboard control.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using DevExpress.ExpressApp;
using DevExpress.Utils;
namespace DevExpress.ExpressApp.Dashboards.Web 
{
    [ToolboxTabName("DX.17.2: XAF Modules")]
    [Description("Uses the DevExpress Dashboards suite to display dashboards in ASP.NET XAF applications.")]
    [ToolboxItemFilter("Xaf.Platform.Web")]
    [ToolboxBitmap(typeof(DashboardsAspNetModule), "Resources.Toolbox_Module_Dashboards_Web.ico")]
    [DXToolboxItem(true)]
    public sealed class DashboardsAspNetModule : ModuleBase {
		/// <summary>
		/// Stays null until the DataSourceStorage getter first runs. After that, the same instance
		/// is returned on every read.
		/// </summary>
		DataSourceStorage dataSourceStorage;
		DesignerDisplayMode designerDisplayMode;
		[DefaultValue(DesignerDisplayMode.Popup)]
		[DevExpressExpressAppDashboardsWebLocalizedDescription("DashboardsAspNetModuleDesignerDisplayMode")]
		public DesignerDisplayMode DesignerDisplayMode {
			get { return designerDisplayMode; }
			set { designerDisplayMode = value; }
		}
		[Browsable(false)]
		public DataSourceStorage DataSourceStorage {
			get {
				if(dataSourceStorage == null) {
					dataSourceStorage = new DataSourceStorage();
				}
				return dataSourceStorage;
			}
		}
		protected override IEnumerable<Type> GetDeclaredExportedTypes() {
			return new Type[0];
		}
		protected override IEnumerable<Type> GetDeclaredControllerTypes() {
			return new Type[] { typeof(WebEditDashboardController), typeof(WebDashboardWindowController), 
				typeof(WebDashboardActionsController), typeof(WebDashboardDesignerPopupController), typeof(WebNewDashboardController),
				typeof(WebDashboardSeparateTabController), typeof(WebDashboardDialogController)};
		}
		protected override IEnumerable<Type> GetRegularTypes() {
			return null;
		}
		public override ICollection<Type> GetXafResourceLocalizerTypes() {
			ICollection<Type> types = new List<Type>();
			types.Add(typeof(WebDashboardControlLocalizer));
			return types;
		}
		public override void Setup(XafApplication application) {
			base.Setup(application);
			// The handler is attached here because the module needs the application, and the
			// application is only available once Setup runs.
			application.DetailViewCreated += Application_DetailViewCreated;
		}
		private void Application_DetailViewCreated(object sender, DevExpress.ExpressApp.DetailViewCreatedEventArgs e) {
			// Only this exact view Id gets the viewer item; every other detail view is left as it
			// is. The item is built with a null object type and set up right away, because
			// CreateControlCore relies on the storage and hide flag that Setup caches.
			if(e.View.Id == "DashboardViewer_DetailView") {
				WebDashboardViewerViewItem dashboardViewerViewItem = new WebDashboardViewerViewItem("DashboardViewer", null);
				dashboardViewerViewItem.Setup(e.View.ObjectSpace, Application);
				e.View.AddItem(dashboardViewerViewItem);
			}
		}
	}
}
