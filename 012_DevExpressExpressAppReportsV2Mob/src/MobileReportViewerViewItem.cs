/*
 * Wraps the ReportViewer component in a detail view item. Setup must run before the control is
 * created, because the application reference is read in CreateControlCore.
 */
using System;
using System.Collections.Generic;
using DevExpress.ExpressApp.DC;
using DevExpress.ExpressApp.Editors;

namespace DevExpress.ExpressApp.ReportsV2.Mobile {
    public class MobileReportViewerViewItem : ViewItem, IComplexViewItem {
        private XafApplication application;
        /// <summary>
        /// Intentionally empty: the client viewer loads report content itself.
        /// </summary>
        public override void Refresh() {
        }
        public MobileReportViewerViewItem(Type objectType, string id)
            : base(objectType, id) {
        }
        public void Setup(IObjectSpace objectSpace, XafApplication application) {
            this.application = application;
        }
        protected override object CreateControlCore() {
            ReportViewer result = new ReportViewer();
            result.Style = new Dictionary<string, string>();
            result.Style.Add("height", "100%");
            result.Style.Add("width", "100%");
            // If the reports module or its type info cannot be found, ReportKeyPropertyName stays
            // unset and the rest of the control is still built.
            ReportsModuleV2 reportsModule = application.Modules.FindModule<ReportsModuleV2>();
            if(reportsModule != null) {
                ITypeInfo reportDataType = XafTypesInfo.Instance.FindTypeInfo(reportsModule.ReportDataType);
                if(reportDataType != null) {
                    result.ReportKeyPropertyName = reportDataType.KeyMember.Name;
                }
            }
            // Initializes the web document viewer statically before the client viewer sends
            // requests to the handler.
            DevExpress.XtraReports.Web.ASPxWebDocumentViewer.StaticInitialize();
            // Relative URI that the client viewer posts to. It must match the route where
            // ReportsHandler is registered.
            result.ReportHandlerUri = "ReportsHandler";
            return result;
        }
    }
}
