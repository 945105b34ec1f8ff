/*
 * Enumerates dashboard export target formats: PDF, image, XML and Excel.
 */
namespace DevExpress.ExpressApp.Dashboards.Web {
    public enum DashboardExportTarget { Pdf, Image, XML, Excel };
}
