/*
 * Serializes report data sources for the ASP.NET Core report designer by reusing the base
 * serialization service. It only supplies its own pattern for the parameters key and passes the
 * secure data converter, connection strings provider and connection provider factory straight to
 * the base constructor.
 */
using DevExpress.DataAccess;
using DevExpress.DataAccess.ConnectionParameters;
using DevExpress.DataAccess.Native.Web;
using DevExpress.DataAccess.Sql;
using DevExpress.DataAccess.Native.Sql;
using DevExpress.DataAccess.Web;
using DevExpress.XtraReports.Native.Parameters;
using DevExpress.XtraReports.UI;
using DevExpress.XtraReports.Web.ClientControls;
using DevExpress.XtraReports.Web.ReportDesigner;
using DevExpress.XtraReports.Web.ReportDesigner.Native.Services;

namespace DevExpress.AspNetCore.Reporting.ReportDesigner.Native.Services {
    public class CoreReportDataSourceSerializationService : ReportDataSourceSerializationService {
        /// <summary>
        /// Matches a JSON object with exactly one property, capturing the property name as key and
        /// its string value as value; the value may hold only letters, digits and the few other
        /// characters in the class.
        /// </summary>
        protected override string CutParametersKeyRegex => @"^{""(?<key>[^""]+)"":""(?<value>[\da-zA-Z-_]+)""}$";
        public CoreReportDataSourceSerializationService(ISecureDataConverter secureDataConverter, IDataSourceWizardConnectionStringsProvider dataSourceWizardConnectionStringsProvider,
            IConnectionProviderFactory connectionProviderFactory) : base(secureDataConverter, dataSourceWizardConnectionStringsProvider, connectionProviderFactory) {
        }
        /// <summary>
        /// Hands the JSON unchanged to the base implementation.
        /// </summary>
        protected internal override string TrimParametersKey(string parametersJson) {
            return base.TrimParametersKey(parametersJson);
        }
    }
}
