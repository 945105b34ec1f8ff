/*
 * Shared base for map component designers: it looks up the designer host and the component change
 * service on initialization, and wraps edits in named transactions that announce the change before
 * and after it.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using DevExpress.Design.DataAccess.UI;
using DevExpress.Utils.Design;
using DevExpress.XtraMap;
namespace DevExpress.XtraMap.Design {
	public class MapComponentDesigner : BaseComponentDesigner {
		IComponentChangeService changeService;
		IDesignerHost designerHost;
		protected IComponentChangeService ChangeService { get { return changeService; } }
		protected IDesignerHost DesignerHost { get { return designerHost; } }
		protected override bool AllowEditInherited {
			get { return false; }
		}
		/// <summary>
		/// The order is changing, action, changed, then commit; if the action throws, Commit is
		/// skipped and disposing the uncommitted transaction cancels it.
		/// </summary>
		protected void PerformTransaction(string name, IComponent component, Action action) {
			using (DesignerTransaction transaction = designerHost.CreateTransaction(name)) {
				changeService.OnComponentChanging(component, null);
				action();
				changeService.OnComponentChanged(component, null, null, null);
				transaction.Commit();
			}
		}
		public override void Initialize(IComponent component) {
			base.Initialize(component);
			// PerformTransaction uses both services, so Initialize must have run first.
			designerHost = (IDesignerHost)GetService(typeof(IDesignerHost));
			changeService = (IComponentChangeService)GetService(typeof(IComponentChangeService));
		}
		public void CreateDataSource(IMapDataAdapter dataAdapter) {
			EditorContextHelperEx.HideSmartPanel(Component);
			PerformTransaction("Create Data Source", Component, delegate() {
				DataSourceWizard.Run(DesignerHost, dataAdapter, false);
			});
		}
	}
}
