/*
 * Configures the dialog used with the dashboard designer popup. Its accept action is rebuilt as a
 * "Close" action that runs a client script, and the cancel action is turned off.
 */
using DevExpress.Persistent.Base;
using DevExpress.ExpressApp.Actions;

namespace DevExpress.ExpressApp.Dashboards.Web {
    public class WebDashboardDialogController : DevExpress.ExpressApp.SystemModule.DialogController {
        public const string CloseDashboardDesignerActionId = "CloseDashboardDesigner";
        public const string EnabledInDashboard = "EnabledInDashboard";
        protected override DevExpress.ExpressApp.Actions.SimpleAction CreateAcceptAction() {
            DevExpress.ExpressApp.Actions.SimpleAction acceptAction = new DevExpress.ExpressApp.Actions.SimpleAction(this, CloseDashboardDesignerActionId, "PopupActions");
            acceptAction.Caption = "Close";
            return acceptAction;
        }
        public WebDashboardDialogController() {
            // The "EnabledInDashboard" active-item key hides Cancel and keeps Accept, so Close is
            // the only dialog button left.
            CancelAction.Active.SetItemValue(EnabledInDashboard, false);
            AcceptAction.Active.SetItemValue(EnabledInDashboard, true);
            AcceptAction.SetClientScript("xafDashboardDesignerClose();", false);
        }
    }
}
