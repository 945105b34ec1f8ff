/*
 * Keeps the base print-selection controller but writes false under "MobileDisable", both on the
 * controller's own Active list and on its ShowInReport action.
 */
using DevExpress.ExpressApp.Actions;
using DevExpress.Persistent.Base.Reports;
using DevExpress.Persistent.Base.ReportsV2;

namespace DevExpress.ExpressApp.ReportsV2.Mobile {
    public class MobilePrintSelectionBaseController : PrintSelectionBaseController {
        public MobilePrintSelectionBaseController() {
            Active.SetItemValue("MobileDisable", false);
        }
        protected override void UpdateActionState() {
            base.UpdateActionState();
            // Runs after the base update, so it overwrites any value the base call left under the
            // same key.
            ShowInReportAction.Active["MobileDisable"]=false;
        }
    }
}
