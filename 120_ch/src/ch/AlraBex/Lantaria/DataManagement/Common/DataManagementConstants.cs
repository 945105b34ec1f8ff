// ReSharper disable once CheckNamespace
namespace ch.AlraBex.Lantaria.DataManagement.Common
{
    public static partial class DataManagementConstants
    {
        /// <summary>
        /// GetLogReportHeaderLines inserts both markers as whole lines of the header it returns.
        /// </summary>
        public static string CymeDorVersionPlaceholder = "#CYMEDORVERSION#";
        public static string CopyFromToMessagePlaceholder = "#COPYFROMTOMESSAGE#";
    }
}
