/*
 * Keeps the view-settings reset controller inactive in mobile applications through a false
 * MobileDisable activity key.
 */
using DevExpress.ExpressApp.SystemModule;

namespace DevExpress.ExpressApp.Mobile.SystemModule {
	public class MobileResetViewSettingsController : ResetViewSettingsController {
		public MobileResetViewSettingsController()
			: base() {
			Active["MobileDisable"] = false;
		}
	}
}
