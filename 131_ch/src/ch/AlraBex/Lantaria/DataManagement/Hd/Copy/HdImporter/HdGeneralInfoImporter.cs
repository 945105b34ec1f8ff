/*
 * Imports a general-information package into an HD repository and stamps it with a creation time.
 * The time is computed once in the constructor as the upper bound of the absolute UTC range. That
 * range comes from the copy definition's time range options and the destination's execution time.
 * Each Import reports one imported item and never asks for flagging. Dispose drops the access
 * reference, so the importer cannot import afterwards.
 */
using System;
using ch.AlraBex.Lantaria.DataManagement.Common;
using ch.AlraBex.Lantaria.DataManagement.Common.Copy;
using ch.AlraBex.Lantaria.DataRepository;
using ch.AlraBex.Lantaria.DataRepository.Hd;
using ch.AlraBex.Lantaria.DataRepository.Hd.GeneralInformation;

namespace ch.AlraBex.Lantaria.DataManagement.Hd.Copy.HdImporter
{
    /// <summary>
    /// HD concrete importer for general information.
    /// </summary>
    /// <seealso cref="IHdImporter" />
    public class HdGeneralInfoImporter : IHdImporter
    {
        private IHdGeneralInformationsAccess m_hdGeneralInformationsAccess;
        private readonly DateTime m_creationTime;

        #region Constructor        
        /// <summary>
        /// Initializes a new instance of the <see cref="HdGeneralInfoImporter"/> class.
        /// </summary>
        /// <param name="hdRepository">The hd repository.</param>
        /// <param name="dataCopyOptions">The data copy options.</param>
        /// <exception cref="ArgumentNullException">
        /// hdRepository
        /// or
        /// dataCopyOptions
        /// </exception>
        public HdGeneralInfoImporter(IHdDataRepository hdRepository, CopyDataManagementJobOptions dataCopyOptions)
        {
            if (hdRepository == null)
            {
                throw new ArgumentNullException(nameof(hdRepository));
            }

            if (dataCopyOptions == null)
            {
                throw new ArgumentNullException(nameof(dataCopyOptions));
            }

            // The as cast leaves the field null when the access does not implement
            // IHdGeneralInformationsAccess, and Import then fails when it calls through it.
            m_hdGeneralInformationsAccess = hdRepository.GeneralInformationsAccess as IHdGeneralInformationsAccess;
            // Only the Max end of the computed range is kept, and every later Import reuses it.
            m_creationTime = DataManagementHelper.CalculateAbsoluteUtcTimeRange(dataCopyOptions.CopyDefinition.TimeRangeOptions, dataCopyOptions.DestinationOptions.ExecutionTime).Max;
        }
        #endregion

        #region IHdImporter
        public bool CanImport(HdTransferablePackage transferablePackage)
        {
            return transferablePackage is HdGeneralInfoTransferablePackage;
        }

        public void Import(HdTransferablePackage package, out long packageImportedCount, out long totalImportedCount, out bool requireFlagging)
        {
            requireFlagging = false;
            var systemConfigurationTransferablePackage = package as HdGeneralInfoTransferablePackage;
            if (systemConfigurationTransferablePackage == null)
            {
                throw new ArgumentException("invalid transferable package type", nameof(package));
            }

            m_hdGeneralInformationsAccess.Import(systemConfigurationTransferablePackage.GeneralInformations, m_creationTime);

            // Both counts are fixed at 1 because a package holds one set of general information.
            // The total does not accumulate across calls.
            packageImportedCount = 1;
            totalImportedCount = 1;
        }

        #endregion

        #region IDisposable

        /// <summary>
        /// Releases unmanaged and - optionally - managed resources
        /// </summary>
        public void Dispose()
        {
            // Clearing the reference makes any Import after Dispose throw a
            // NullReferenceException.
            m_hdGeneralInformationsAccess = null;
        }

        #endregion
    }
}
