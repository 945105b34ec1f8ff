/*
 * Sets up general information import for an HDA repository. At construction it works out the
 * absolute UTC time range of the copy from the time range options and the execution time, and
 * writes the upper bound of that range into the repository's creation time. This happens before
 * any CSV content is imported.
 */
using System;

using ch.AlraBex.Lantaria.Common.Configuration.Range;
using ch.AlraBex.Lantaria.DataManagement.Common;
using ch.AlraBex.Lantaria.DataManagement.Common.Copy;
using ch.AlraBex.Lantaria.DataManagement.Hd;
using ch.AlraBex.Lantaria.DataRepository.Hda;

namespace ch.AlraBex.Lantaria.DataManagement.Hda
{
    /// <inheritdoc/>
    public class HdaGeneralInformationCsvTransferablePackageImporter : GeneralInformationCsvTransferablePackageImporter
    {
        #region Construction

        /// <summary>
        /// Default constructor.
        /// </summary>
        /// <param name="dataRepository">The <see cref="HdaDataRepository"/> to import data into. Cannot
        /// be <c>null</c>.</param>
        /// <param name="dataCopyOptions">The export options. Cannot be <c>null</c>.</param>
        /// <exception cref="ArgumentNullException"><paramref name="dataCopyOptions"/> is
        /// <c>null</c> or <paramref name="dataRepository"/> is <c>null</c>.</exception>
        public HdaGeneralInformationCsvTransferablePackageImporter(
            HdaDataRepository dataRepository,
            CopyDataManagementJobOptions dataCopyOptions)
            : base(dataRepository)
        {
            if (dataRepository == null)
            {
                throw new ArgumentNullException("dataRepository");
            }
            if (dataCopyOptions == null)
            {
                throw new ArgumentNullException("dataCopyOptions");
            }

            IHdaGeneralInformationsAccess generalInformation = dataRepository.GeneralInformationsAccess;

            // Relative time range options are resolved against the destination's execution time to
            // give absolute UTC bounds.
            Range<DateTime> absoluteCopyTimeRange = DataManagementHelper.CalculateAbsoluteUtcTimeRange(dataCopyOptions.CopyDefinition.TimeRangeOptions, dataCopyOptions.DestinationOptions.ExecutionTime);

            var copyStartTime = absoluteCopyTimeRange.Max;

            // The creation time takes the range maximum. For example, a range from 08:00 to 10:00
            // UTC sets the creation time to 10:00 UTC.
            generalInformation.CreationTime = copyStartTime;
        }

        #endregion
    }
}
