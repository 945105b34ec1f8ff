using System;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration.DataStorage.DataManagement;
using ch.AlraBex.Lantaria.Common.Configuration.Items.States;
using ch.AlraBex.Lantaria.DataManagement.Common.Copy;
using ch.AlraBex.Lantaria.DataRepository;
using ch.AlraBex.Lantaria.DataRepository.Hd;

namespace ch.AlraBex.Lantaria.DataManagement.Hd.Copy.HdImporter
{
    /// <summary>
    /// concrete <see cref="IHdImporter"/> importer for states.
    /// </summary>
    /// <seealso cref="IHdImporter" />
    public class HdStateImporter : IHdImporter
    {
        private IStatesWriter m_statesWriter;

        /// <summary>
        /// One running total for all states, unlike the per-type totals of the event importer.
        /// </summary>
        private int m_importedCount;

        /// <summary>
        /// Reset at the start of each Import, so it only records whether the current package has a
        /// flagging state.
        /// </summary>
        private bool m_requireFlagging;

        private readonly IDataFlaggingOptions m_dataFlaggingOptions;
        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="HdStateImporter"/> class.
        /// </summary>
        /// <param name="hdRepository">the HD repository</param>
        /// <param name="copyOptions">The copy options.</param>
        /// <exception cref="System.ArgumentNullException">
        /// hdRepository
        /// or
        /// copyOptions
        /// </exception>
        public HdStateImporter(IHdDataRepository hdRepository, CopyDataManagementJobOptions copyOptions)
        {
            if (hdRepository == null)
            {
                throw new ArgumentNullException(nameof(hdRepository));
            }

            if (copyOptions == null)
            {
                throw new ArgumentNullException(nameof(copyOptions));
            }

            m_dataFlaggingOptions = copyOptions.DestinationOptions.FlaggingOptions;

            m_statesWriter = hdRepository.StatesAccess.GetWriter(false);
        }

        #endregion

        #region IHdImporter

        /// <summary>
        /// Determines whether this instance can import the specified transferable package.
        /// </summary>
        /// <param name="transferablePackage">The transferable package.</param>
        /// <returns>
        ///   <c>true</c> if this instance can import the specified transferable package; otherwise, <c>false</c>.
        /// </returns>
        public bool CanImport(HdTransferablePackage transferablePackage)
        {
            return transferablePackage is HdStateTransferablePackage;
        }

        /// <summary>
        /// Imports the specified transferable package.
        /// </summary>
        /// <param name="package">The transferable package.</param>
        public void Import(HdTransferablePackage package, out long packageImportedCount, out long totalImportedCount, out bool requireFlagging)
        {
            // Both flags start false, so a package without a matching state reports no flagging
            // even after earlier packages did.
            m_requireFlagging = false;
            requireFlagging = false;
            var stateImportPackage = package as HdStateTransferablePackage;
            if (stateImportPackage == null)
            {
                throw new ArgumentException("invalid transferable package type", nameof(package));
            }

            m_importedCount += stateImportPackage.PackageContentsCount;

            foreach (var lantariaStateItem in stateImportPackage.Items)
            {
                m_statesWriter.Insert(lantariaStateItem);
                // Once one state matches, the trigger check is skipped for the rest of the
                // package; every item is still inserted.
                if (!m_requireFlagging && IsItemFlagging(lantariaStateItem))
                {
                    m_requireFlagging = true;
                    requireFlagging = true;
                }
            }

            totalImportedCount = m_importedCount;
            packageImportedCount = stateImportPackage.PackageContentsCount;
        }

        #endregion

        /// <summary>
        /// Clearing the field after disposing makes any later Import fail with a
        /// NullReferenceException instead of writing through a disposed writer.
        /// </summary>
        public void Dispose()
        {
            m_statesWriter.Dispose();
            m_statesWriter = null;
        }

        private bool IsItemFlagging(ILantariaStateItem lantariaStateItem)
        {
            // A state matches when flagging is on and some trigger names the same entity and lists
            // the state's value id among its triggering values. Triggers without a state entity
            // are ignored.
            return m_dataFlaggingOptions.ShouldFlag &&
                   m_dataFlaggingOptions.Triggers.Any(t => t.StateEntity != null && t.StateEntity.Identifier.Equals(lantariaStateItem.EntityIdentifier, true) && t.TriggeringValues.Contains(lantariaStateItem.StateValue.Id));
        }
    }
}
