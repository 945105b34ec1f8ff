/*
 * Provides the SQL data source wizard service for the ASP.NET Core report designer. It keeps every
 * base behavior except how named connection parameters are loaded.
 */
using DevExpress.DataAccess.ConnectionParameters;
using DevExpress.DataAccess.Native.Sql;
using DevExpress.DataAccess.Native.Web;
using DevExpress.DataAccess.Sql;
using DevExpress.DataAccess.Web;
using DevExpress.XtraReports.Web.ReportDesigner.Native.Services;
using DevExpress.AspNetCore.Reporting.Configuration;
using Microsoft.Extensions.DependencyInjection;
using DevExpress.DataAccess.Sql.DataApi;

namespace DevExpress.AspNetCore.Reporting.ReportDesigner.Native.Services {
    public class CoreReportDesignerSqlDataSourceWizardService : ReportDesignerSqlDataSourceWizardService {
        public CoreReportDesignerSqlDataSourceWizardService(SqlDataSourceWizardServiceContext dataSourceWizardServiceContext, ISqlDataSourceConnectionParametersPatcher connectionParametersPatcher, IConnectionProviderFactory connectionProviderFactory) : base(dataSourceWizardServiceContext, connectionParametersPatcher, connectionProviderFactory) { }

        /// <summary>
        /// Resolves a connection name through AspNetCoreAppConfigHelper rather than the base
        /// lookup, so what comes back for an unknown name depends on that helper.
        /// </summary>
        protected override DataConnectionParametersBase LoadParametersFromConfig(string name) {
            return AspNetCoreAppConfigHelper.LoadConnectionParameters(name);
        }
    }
}
