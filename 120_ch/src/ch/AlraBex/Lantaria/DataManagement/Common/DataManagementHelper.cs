using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using ch.AlraBex.Lantaria.Common.Configuration.Range;
using ch.AlraBex.Lantaria.DataManagement.Common.Properties;
using ch.AlraBex.Lantaria.DataRepository;
using ch.AlraBex.Lantaria.TimeDisplay;

// ReSharper disable once CheckNamespace
namespace ch.AlraBex.Lantaria.DataManagement.Common
{
    using Resources = ch.AlraBex.Lantaria.DataManagement.Common.Properties.Resources;
    public static class DataManagementHelper
    {
        /// <summary>
        /// This is a DateTime custom format. When no timestamp is given, it is written literally in
        /// parentheses so it can be filled in later.
        /// </summary>
        const String DEFAULT_TIMESTAMP_PLACEHOLDER = "yyyyMMddHHmmss";

        public const string SOURCE_DATAREPOSITORY_PLACEHOLDERNAME = @"<Source data repository>";

        /// <summary>
        /// Build the output file path and name based on the source repository name.
        /// </summary>
        /// <param name="sourceDataRepositoryIdentifier"> of source repository </param>
        /// <param name="destinationFolder"> of operation output</param>
        /// <param name="postfix"> postfix to the new file</param>
        /// <param name="includePath"> whether to include path in the output filename</param>
        /// <param name="timestamp"> operation's timestamp if needed </param>
        /// <param name="timestampPlaceholder"> placeholder of the timestamp in the output file. only relevant if timestamp is null.</param>
        /// <returns>The path of the repository combined with a timestamp placeholder, or just the file name if include path is false.</returns>
        /// <exception cref="ArgumentNullException"></exception>
        /// <exception cref="FormatException">If the placeholder is not a valid date and time format.</exception>
        public static String BuildDataManagementOperationOutputFilename(IDataRepositoryIdentifier sourceDataRepositoryIdentifier, string destinationFolder, string postfix, bool includePath, DateTime? timestamp = null, String timestampPlaceholder = DEFAULT_TIMESTAMP_PLACEHOLDER)
        {
            if (sourceDataRepositoryIdentifier == null)
            {
                throw new ArgumentNullException("sourceDataRepositoryIdentifier");
            }

            String path = String.Empty;

            if (includePath)
            {
                // When includePath is false, path stays empty, so only the bare file name comes
                // back.
                path = destinationFolder + Path.DirectorySeparatorChar;
            }

            String name = sourceDataRepositoryIdentifier.DataRepositoryName;
            // A null DataRepositoryName throws NullReferenceException here.
            if (!name.EndsWith("_"))
            {
                name += "_";
            }

            if (timestamp != null)
            {
                // The two branches join the path differently. Path.Combine is used only when a
                // timestamp is given, and it discards path if name is rooted.
                return Path.Combine(path, name) + timestamp.Value.ToString(timestampPlaceholder) + postfix;
            }

            {
                String tempName = name + "(" + timestampPlaceholder + ")" + postfix;
                return path + tempName;
            }
        }

        public static TimeRange CalculateAbsoluteUtcTimeRange(TimeRangeOptions timeRangeOptions, DateTime executionTime)
        {
            if (timeRangeOptions == null)
            {
                throw new ArgumentNullException("timeRangeOptions");
            }

            return timeRangeOptions.CalculateUtcTimeRange(executionTime);
        }

        public static String GetLocalComputerTimestampDescription()
        {
            TimestampTimeZone localComputerTimeZone = TimestampTimeZone.LocalComputerTime;

            return string.Format(Resources.TimestampsDescription_LocalComputerTime, localComputerTimeZone.ToLocalizedString() + " " + TimestampDisplayFormatter.GetUtcOffsetText(TimestampTimeZoneReferenceManager.Instance.GetTimeZoneInfo(localComputerTimeZone), true));
        }

        /// <summary>
        /// The from/to line appears only when both a range and a verb are supplied. Times use
        /// DateTime.Now, which is local time.
        /// </summary>
        public static String GetLogReportHeader(String dataManagementOperationName, TimeRange timeRange = null, String dataManagementOperationVerb = null)
        {
            StringBuilder header = new StringBuilder();
            header.AppendLine(string.Format(Resources.LogHeader_CymeDorVersion, LantariaEnvironment.Instance.InformationalVersion));
            header.AppendLine();
            header.AppendLine(GetLocalComputerTimestampDescription());
            header.AppendLine();
            header.AppendLine(string.Format(Resources.LogHeader_StartTime, DateTime.Now, dataManagementOperationName));

            if (timeRange != null && !String.IsNullOrEmpty(dataManagementOperationVerb))
            {
                header.AppendLine(String.Format(Resources.LogHeader_FromTo, dataManagementOperationVerb, timeRange.Min.ToLocalTime().ToString(LantariaCultureInfo.CurrentCulture), timeRange.Max.ToLocalTime().ToString(LantariaCultureInfo.CurrentCulture)));
            }
            return header.ToString();
        }

        /// <summary>
        /// Returns placeholder lines where this version would write the version number and the
        /// from/to text. Unlike GetLogReportHeader, the blank line here comes after the start time.
        /// </summary>
        public static List<String> GetLogReportHeaderLines(String dataManagementOperationName, String dataManagementOperationVerb = null)
        {
            return new List<String>() { DataManagementConstants.CymeDorVersionPlaceholder, String.Empty, GetLocalComputerTimestampDescription(), string.Format(Resources.LogHeader_StartTime, DateTime.Now, dataManagementOperationName), String.Empty, DataManagementConstants.CopyFromToMessagePlaceholder };
        }

        public static String GetLogReportFooter(String dataManagementOperationName)
        {
            // The leading newline separates the footer from the log body above it.
            return Environment.NewLine + string.Format(Resources.LogFooter_EndTime, DateTime.Now, dataManagementOperationName);
        }
    }
}
