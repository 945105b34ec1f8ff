/*
 * Registers the embedded dashboard designer setup script on the web window each time this
 * controller activates. The cast requires the window to be a WebWindow.
 */
using DevExpress.ExpressApp.Web;

namespace DevExpress.ExpressApp.Dashboards.Web {
    public class WebDashboardWindowController : DevExpress.ExpressApp.WindowController {
        internal const string DesignerScriptResourceName = "DevExpress.ExpressApp.Dashboards.Web.Scripts.dashboardDesignerSetup.js";

        protected override void OnActivated() {
            base.OnActivated();
            ((WebWindow)Window).RegisterClientScriptResource(typeof(WebDashboardWindowController), DesignerScriptResourceName);
        }
    }
}
