/*
 * WCF web service implementation that loads a stored report by its key, prepares its data sources
 * and exports it to an in-memory stream in the requested format. It also returns the report's
 * display name. The application type parameter only needs to be a MobileApplication.
 * SettingsResponseHeaders sets the content type and attachment file name on the current web
 * operation response.
 */
using System;
using System.IO;
using System.ServiceModel.Activation;
using System.ServiceModel.Web;
using DevExpress.ExpressApp.Mobile;
using DevExpress.Persistent.Base.ReportsV2;
using DevExpress.Web.Internal;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.UI;

namespace DevExpress.ExpressApp.ReportsV2.Mobile {
    [AspNetCompatibilityRequirements(RequirementsMode = AspNetCompatibilityRequirementsMode.Allowed)]
    public class XafDownloadReportService<T> : IXafDownloadReportService where T : MobileApplication {
        /// <summary>
        /// Needs an active WebOperationContext, so it can be called only while a web request is
        /// being handled.
        /// </summary>
        static void SettingsResponseHeaders(string extension, string fileName) {
            string contentType = HttpUtils.GetContentType(extension);
            WebOperationContext.Current.OutgoingResponse.ContentType = contentType;
            WebOperationContext.Current.OutgoingResponse.Headers.Add("content-disposition", String.Format("attachment; filename=\"{0}\"", fileName));
        }
        /// <summary>
        /// The object space is disposed when the method returns, after the export, so the report
        /// object is used only within it.
        /// </summary>
        public Stream CreateAndExportReport(string reportKey, ExportTarget exportFormat, T application, out string displayName) {
            ReportsModuleV2 module = ReportsModuleV2.FindReportsModule(application.Modules);
            Type reportDataType = module.ReportDataType;
            using(IObjectSpace objectSpace = application.CreateObjectSpace(reportDataType)) {
                // Converts the key string from the URL into the report type's key type before the
                // lookup.
                object key = objectSpace.GetObjectKey(reportDataType, reportKey);
                var report = objectSpace.GetObjectByKey(reportDataType, key) as IReportDataV2;

                XtraReport xtraReport = DevExpress.ExpressApp.ReportsV2.ReportDataProvider.ReportsStorage.LoadReport(report);
                MobileReportsDataSourceHelper dataSourceHelper = new MobileReportsDataSourceHelper(application);
                // Data sources are bound through the mobile helper, so their object spaces come
                // from this application.
                dataSourceHelper.SetupBeforePrint(xtraReport);
                Stream result = ExportReport(xtraReport, exportFormat);
                xtraReport.Dispose();
                // Read after the export, still inside the using block.
                displayName = report.DisplayName;
                return result;
            }
        }
        /// <summary>
        /// Each supported format writes the whole report into a new MemoryStream. A format with no
        /// case returns an empty stream.
        /// </summary>
        public Stream ExportReport(XtraReport report, ExportTarget format) {
            Stream result = new MemoryStream();
            switch(format) {
                case ExportTarget.Mht:
                    report.ExportToMht(result);
                    break;
                case ExportTarget.Rtf:
                    report.ExportToRtf(result);
                    break;
                case ExportTarget.Pdf:
                    report.ExportToPdf(result);
                    break;
                case ExportTarget.Xls:
                    report.ExportToXls(result);
                    break;
                case ExportTarget.Csv:
                    report.ExportToCsv(result);
                    break;
                case ExportTarget.Html:
                    report.ExportToHtml(result);
                    break;
                case ExportTarget.Xlsx:
                    report.ExportToXlsx(result);
                    break;
                case ExportTarget.Image:
                    report.ExportToImage(result);
                    break;
                case ExportTarget.Text:
                    report.ExportToText(result);
                    break;
                case ExportTarget.Docx:
                    report.ExportToDocx(result);
                    break;
            }
            // The stream is returned at the position where the export left it.
            return result;
        }


    }
}
