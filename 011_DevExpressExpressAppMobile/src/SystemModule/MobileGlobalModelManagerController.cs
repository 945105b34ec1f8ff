/*
 * Registers three application-wide client model properties when the controller activates for the
 * main window: ServiceUrl and authenticated are persistent, refreshViewOnLoad is not, and the type
 * strings give their client types.
 */
using DevExpress.ExpressApp.Actions;
using DevExpress.ExpressApp.Mobile.MobileModel;
namespace DevExpress.ExpressApp.Mobile.SystemModule {
	public class MobileGlobalModelManagerController : WindowController {
		public MobileGlobalModelManagerController() {
			TargetWindowType = WindowType.Main;
		}
		protected override void OnActivated() {
			base.OnActivated();
			GlobalModelManager mgr = ((MobileApplication)Application).GlobalModelManager;
			mgr.RegisterProperty(new ModelProperty() { Name = "ServiceUrl", Persistent = true, Type = "string" });
			mgr.RegisterProperty(new ModelProperty() { Name = "authenticated", Persistent = true, Type = "boolean" });
			mgr.RegisterProperty(new ModelProperty() { Name = "refreshViewOnLoad", Type = "boolean" });
		}
	}
}
