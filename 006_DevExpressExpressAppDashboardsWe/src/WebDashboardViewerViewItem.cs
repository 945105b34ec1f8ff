/*
 * Hosts the web dashboard control for the detail view's current IDashboardData object. Setup must
 * run before the control is created, because it caches the object space, the data source storage
 * and the flag that hides direct data source connections. CreateControlCore builds a viewer-only
 * control, or a designer when the view is in edit mode and there is dashboard data. It then
 * attaches the data provider service and wires the Adding, Loading and Saving events, which move
 * dashboard XML to and from the current object.
 */
using System;
using System.ComponentModel;
using System.Web.UI.WebControls;
using DevExpress.DashboardCommon;
using DevExpress.DashboardWeb;
using DevExpress.ExpressApp;
using DevExpress.ExpressApp.Editors;
using DevExpress.ExpressApp.Utils;
using DevExpress.ExpressApp.Web.Utils;
using DevExpress.Persistent.Base;
using DevExpress.Web;
using DevExpress.ExpressApp.Dashboards.Web;
namespace DevExpress.ExpressApp.Dashboards.Web {
	public class WebDashboardViewerViewItem : ViewItem, IComplexViewItem {
		/// <summary>
		/// Each instance registers its BeforeRender script under its own new GUID key.
		/// </summary>
		readonly string hideCreateDataSourceScriptKey = Guid.NewGuid().ToString();
		/// <summary>
		/// Removes the client-side 'data-source-wizard' extension before rendering. It is attached
		/// only when hideDirectDataSourceConnections is true.
		/// </summary>
		protected const string hideCreateDataSourceScript = @"function onBeforeRender(s, e) { s.getDashboardControl().unregisterExtension('data-source-wizard'); }";
		IObjectSpace objectSpace;
		DevExpress.DashboardWeb.IDataSourceStorage dataSourceStorage;
		bool hasDashboardParameters;
		bool hideDirectDataSourceConnections;
		public ASPxDashboard DashboardControl { get { return (DevExpress.DashboardWeb.ASPxDashboard)Control; } }
		[Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
		public DevExpress.DashboardWeb.ASPxDashboard DashboardDesigner { get { return (DevExpress.DashboardWeb.ASPxDashboard)Control; } }
		public bool IsDashboardExportAllowed { get { return DashboardControl.AllowExportDashboard; } }
		/// <summary>
		/// Set only in CreateControlCore. It stays false before the control exists or when the
		/// current object is not IDashboardData.
		/// </summary>
		public bool HasDashboardParameters { get { return hasDashboardParameters; } }
		public WebDashboardViewerViewItem(string id, Type objectType)
			: base(objectType, id) {
		}
		protected override object CreateControlCore() {
			// The control starts viewer-only, with opening and creating dashboards disabled and no
			// id or state in the URL. Later steps may switch it to Designer.
			XafDashboardDesigner result = new XafDashboardDesigner();
			result.Width = Unit.Percentage(100);
			result.AllowOpenDashboard = false;
			result.AllowCreateNewDashboard = false;
			result.IncludeDashboardIdToUrl = false;
			result.IncludeDashboardStateToUrl = false;
			result.WorkingMode = DevExpress.DashboardWeb.WorkingMode.ViewerOnly;
			XafDashboardDesigner dashboardDesigner = result;
			IDashboardData dashboardData = View.CurrentObject as IDashboardData;
			// Used as the id when the current object is not IDashboardData.
			string dashboardId = "xafdashboard";
			bool isEditMode = ((DetailView)View).ViewEditMode == ViewEditMode.Edit;
			if(dashboardData != null) {
				Dashboard dashboard = dashboardData.LoadDashboard();
				hasDashboardParameters = dashboard.Parameters.Count > 0;
				dashboardId = dashboardData.Title;
				if(isEditMode) {
					dashboardDesigner.WorkingMode = DevExpress.DashboardWeb.WorkingMode.Designer;
					// A null Title marks an unsaved object. For example, a new object in Edit mode
					// ends up in Designer mode with DashboardId "", creating allowed, and
					// cpCreatingNewDashboard "true" passed to the client.
					bool newDocument = dashboardData.Title == null;
					if(newDocument) {
						dashboardId = "";
						dashboardDesigner.AllowCreateNewDashboard = true;
						dashboardDesigner.JSProperties.Add("cpCreatingNewDashboard", "true");
					}
				}
			}
			// This branch runs even when dashboardData is null, in which case null is passed to
			// the provider.
			if(isEditMode)
				DashboardsModule.DataProvider.AttachService(dashboardDesigner.ServiceContainer, dashboardData);
			else
				DashboardsModule.DataProvider.AttachViewService(dashboardDesigner.ServiceContainer, dashboardData);
			dashboardDesigner.SetDataSourceStorage(dataSourceStorage);
			if(hideDirectDataSourceConnections) {
				ClientSideEventsHelper.AssignClientHandlerSafe(dashboardDesigner, "BeforeRender", hideCreateDataSourceScript, hideCreateDataSourceScriptKey);
			}
			dashboardDesigner.ClientInstanceName = "webDashboardDesigner";
			dashboardDesigner.DashboardId = dashboardId;
			dashboardDesigner.DashboardAdding += Control_DashboardAdding;
			dashboardDesigner.DashboardLoading += Control_DashboardLoading;
			dashboardDesigner.DashboardSaving += Control_DashboardSaving;
			return dashboardDesigner;
		}
		/// <summary>
		/// Stores the new dashboard's XML and name on the current object with SynchronizeTitle on.
		/// It reports the name back as the id and marks the event handled. It does not commit, and
		/// there is no null check on the cast.
		/// </summary>
		protected void Control_DashboardAdding(object sender, DashboardAddingWebEventArgs e) {
			IDashboardData dashboardData = View.CurrentObject as IDashboardData;
			dashboardData.SynchronizeTitle = true;
			dashboardData.SaveDocument(e.DashboardXml, e.DashboardName);
			e.DashboardId = e.DashboardName;
			e.Handled = true;
		}
		/// <summary>
		/// Commits the object space from Setup right after writing the XML, so a save from the
		/// designer is persisted immediately.
		/// </summary>
		protected void Control_DashboardSaving(object sender, DashboardSavingWebEventArgs e) {
			IDashboardData dashboardData = View.CurrentObject as IDashboardData;
			dashboardData.SaveDocument(e.DashboardXml);
			objectSpace.CommitChanges();
			e.Handled = true;
		}
		/// <summary>
		/// When the current object is not IDashboardData, DashboardXml is left unset.
		/// </summary>
		protected void Control_DashboardLoading(object sender, DashboardLoadingWebEventArgs e) {
			IDashboardData dashboardData = View.CurrentObject as IDashboardData;
			if(dashboardData != null) {
				e.DashboardXml = dashboardData.LoadDocument();
			}
		}
		/// <summary>
		/// By default, this returns the storage owned by the registered DashboardsAspNetModule.
		/// Subclasses can override it to supply another one.
		/// </summary>
		protected virtual DataSourceStorage GetDataSourceStorage(DevExpress.ExpressApp.XafApplication application) {
			DashboardsAspNetModule aspNetModule = application.Modules.FindModule<DashboardsAspNetModule>();
			return aspNetModule.DataSourceStorage;
		}
		protected virtual bool ShouldHideDirectDataSourceConnections(DevExpress.ExpressApp.XafApplication application) {
			DashboardsModule dashboardsModule = application.Modules.FindModule<DashboardsModule>();
			return dashboardsModule.HideDirectDataSourceConnections;
		}
		/// <summary>
		/// Must be called before the control is created, as the module does, or CreateControlCore
		/// works with a null storage and a false hide flag.
		/// </summary>
		public void Setup(IObjectSpace objectSpace, DevExpress.ExpressApp.XafApplication application) {
			this.dataSourceStorage = GetDataSourceStorage(application);
			this.hideDirectDataSourceConnections = ShouldHideDirectDataSourceConnections(application);
			this.objectSpace = objectSpace;
		}
	}
}
