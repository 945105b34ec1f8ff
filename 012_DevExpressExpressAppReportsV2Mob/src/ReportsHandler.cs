/*
 * HTTP handler that receives requests from the client report viewer and passes their parameters to
 * the web document viewer's request manager. It then writes the manager's result into the response
 * and ends the response.
 */
using System.Collections.Specialized;
using System.Web;
using System.Web.SessionState;
using DevExpress.Web.Internal;
using DevExpress.XtraPrinting.Native;
using DevExpress.XtraReports.Web;
using DevExpress.XtraReports.Web.Native.ClientControls;
using DevExpress.XtraReports.Web.Native.ClientControls.Services;
using DevExpress.XtraReports.Web.WebDocumentViewer;
using DevExpress.XtraReports.Web.WebDocumentViewer.Native.Services;

namespace DevExpress.ExpressApp.ReportsV2.Mobile {
    public class ReportsHandler : IHttpHandler, IReadOnlySessionState, IRequiresSessionState{
        public static NameValueCollection GetRequestValueCollection(HttpRequest request) {
            // GET requests take parameters from the query string and all other methods from the
            // form body. Both are copied into a new collection, so the request manager does not
            // get the request's own collection.
            var collection = request.HttpMethod == "GET" ? request.QueryString : request.Form;
            NameValueCollection result = new NameValueCollection();
            foreach(string key in collection.Keys) {
                result[key] = collection[key];
            }
            return result;
        }
        public void ProcessRequest(HttpContext context) {
            NameValueCollection requestDictionary = GetRequestValueCollection(context.Request);
            // The request manager comes from the current default viewer container, not from a
            // field of this handler.
            var webDocumentViewer = DefaultWebDocumentViewerContainer.Current;
            IWebDocumentViewerRequestManager webDocumentViewerRequestManager = webDocumentViewer.GetService<IWebDocumentViewerRequestManager>();
            // The cast reaches ProcessRequest through the IRequestManager interface.
            HttpActionResultBase result = ((IRequestManager)webDocumentViewerRequestManager).ProcessRequest(requestDictionary);
            result.Write(new SystemWebHttpResponse(context.Response));
            HttpUtils.EndResponse();
        }
        /// <summary>
        /// The handler keeps no per-request fields, so ASP.NET may reuse one instance for many
        /// requests.
        /// </summary>
        public bool IsReusable {
            get {
                return true;
            }
        }
    }
}
