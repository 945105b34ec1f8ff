/*
 * Customizes the ASPxDashboard control for XAF web pages by hooking a client Init handler into the
 * generated script, making the control's unique ID user-specific, and sending callback errors to
 * the tracer log.
 */
using System;
using System.Web;
using System.Text;
using DevExpress.ExpressApp.Web.Layout;
using DevExpress.ExpressApp.SystemModule;
using DevExpress.Persistent.Base;
using System.ComponentModel;
namespace DevExpress.ExpressApp.Dashboards.Web {
	[DesignTimeVisible(false)]
	[DXToolboxItem(false)]
    [ParentControlCssClass("dx-viewport")]
	public class XafDashboardDesigner : DevExpress.DashboardWeb.ASPxDashboard {
        /// <summary>
        /// Runs after the base script so the client object exists before the handler is attached.
        /// </summary>
        protected override void GetCreateClientObjectPropertiesScript(StringBuilder scriptContainer, string localVarName, string clientName) {
            base.GetCreateClientObjectPropertiesScript(scriptContainer, localVarName, clientName);
            scriptContainer.Append(String.Format("{0}.Init.AddHandler(xafInitDashboardDesigner);", localVarName));
        }
        protected override String GetUniqueID() {
            String id = DashboardId + "_XAF";
            // The prefix is added only when a security instance and user ID exist, e.g.
            // DashboardId "D1" and user 42 give "42_D1_XAF".
            if(SecuritySystem.Instance != null && SecuritySystem.Instance.UserId != null) {
                id = SecuritySystem.Instance.UserId.ToString() + "_" + id;
            }
            return id;
        }
        /// <summary>
        /// Does not call the base implementation.
        /// </summary>
        protected override void RaiseCallbackError() {
            HttpContext current = HttpContext.Current;
            Exception exception = current != null ? current.Server.GetLastError() : null;
            if(exception != null) {
                Tracing.Tracer.LogError(exception);
            }
        }
    }
}
