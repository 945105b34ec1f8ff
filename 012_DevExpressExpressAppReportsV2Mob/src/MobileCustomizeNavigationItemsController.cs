/*
 * Derives from the standard navigation-items controller and, when constructed, writes false under
 * the "MobileDisable" entry of its Active list.
 */
using DevExpress.ExpressApp.DC;
using DevExpress.ExpressApp.SystemModule;
using DevExpress.Persistent.Base.Reports;
using DevExpress.Persistent.Base.ReportsV2;
using DevExpress.ExpressApp.Navigation;
using DevExpress.ExpressApp.Actions;

namespace DevExpress.ExpressApp.ReportsV2.Mobile {
    public class MobileCustomizeNavigationItemsController : CustomizeNavigationItemsController {
        public MobileCustomizeNavigationItemsController() {
            Active.SetItemValue("MobileDisable", false);
        }
    }
}
