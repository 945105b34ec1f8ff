/*
 * Makes report data views read-only while this controller is active. It also hides the mobile Edit
 * action and the download action, restoring all three on deactivation. Each change is written
 * under one shared key, so it can be undone without touching entries set by other code.
 */
using DevExpress.ExpressApp.Mobile;
using DevExpress.ExpressApp.Mobile.SystemModule;
using DevExpress.Persistent.Base;
using DevExpress.Persistent.Base.Reports;
using DevExpress.Persistent.Base.ReportsV2;

namespace DevExpress.ExpressApp.ReportsV2.Mobile {
    public class ReportDetailViewCustomizeController : ViewController {
        public const string EnabledInMobileReportViewer = "EnabledInMobileReportViewer";
        public ReportDetailViewCustomizeController() {
            this.TargetObjectType = typeof(IReportDataV2);
        }
        protected override void OnActivated() {
            base.OnActivated();
            // Written after base activation, so the frame's other controllers can be looked up.
            EnableEdit(false);
        }
        protected override void OnDeactivated() {
            // Restores before base deactivation, while View and Frame are still set.
            EnableEdit(true);
            base.OnDeactivated();
        }
        /// <summary>
        /// Either controller may be absent from the frame, so each one is null-checked and skipped
        /// if missing.
        /// </summary>
        private void EnableEdit(bool enabled) {
            View.AllowEdit.SetItemValue(EnabledInMobileReportViewer, enabled);
            var modificationsController = Frame.GetController<MobileModificationsController>();
            if(modificationsController != null) {
                modificationsController.EditAction.Active.SetItemValue(EnabledInMobileReportViewer, enabled);
            }
            var downloadReportController = Frame.GetController<DownloadReportController>();
            if(downloadReportController != null) {
                downloadReportController.DownloadReportAction.Active.SetItemValue(EnabledInMobileReportViewer, enabled);
            }
        }
    }
}
