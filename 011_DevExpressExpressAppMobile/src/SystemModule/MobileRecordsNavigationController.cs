/*
 * Turns off the standard record navigation controller in mobile applications through a false
 * IsSupportedMobileApplication activity key.
 */
using DevExpress.ExpressApp.SystemModule;
using DevExpress.ExpressApp;

namespace DevExpress.ExpressApp.Mobile.SystemModule {
	public class MobileRecordsNavigationController : RecordsNavigationController {
		public MobileRecordsNavigationController()
			: base() {
			Active.SetItemValue("IsSupportedMobileApplication", false);
		}
	}
}
