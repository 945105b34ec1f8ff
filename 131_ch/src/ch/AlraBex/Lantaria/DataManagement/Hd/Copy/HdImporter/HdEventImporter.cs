using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration.DataStorage.DataManagement;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Events;
using ch.AlraBex.Lantaria.DataRepository;
using ch.AlraBex.Lantaria.DataRepository.Hd;

namespace ch.AlraBex.Lantaria.DataManagement.Hd.Copy.HdImporter
{
    /// <summary>
    /// <see cref="IHdImporter"/> concrete implementation for event.
    /// </summary>
    public class HdEventImporter : IHdImporter
    {
        /// <summary>
        /// The writer is obtained once per importer and released in Dispose, so the repository
        /// access stays open for the life of the importer.
        /// </summary>
        private readonly IEventsWriter m_writer;

        /// <summary>
        /// Running totals keyed by event type, so each type reports its own total across packages
        /// rather than one shared sum.
        /// </summary>
        private readonly Dictionary<LantariaEventType, int> m_importedCount = new Dictionary<LantariaEventType, int>();

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="HdEventImporter"/> class.
        /// </summary>
        /// <param name="hdRepository">the HD repository</param>
        /// <exception cref="ArgumentNullException">
        /// hdRepository
        /// </exception>
        public HdEventImporter(IHdDataRepository hdRepository)
        {
            if (hdRepository == null)
            {
                throw new ArgumentNullException(nameof(hdRepository));
            }

            m_writer = hdRepository.EventsAccess.GetWriter(false);
        }

        #endregion

        #region IHdImporter

        /// <summary>
        /// Determines whether this instance can import the specified transferable package.
        /// </summary>
        /// <param name="transferablePackage">The transferable package.</param>
        /// <returns>
        /// 	<c>true</c> if this instance can import the specified transferable package; otherwise, <c>false</c>.
        /// </returns>
        public bool CanImport(HdTransferablePackage transferablePackage)
        {
            return transferablePackage is HdEventTransferablePackage;
        }

        /// <summary>
        /// Imports the specified transferable package.
        /// </summary>
        /// <param name="package">The transferable package.</param>
        public void Import(HdTransferablePackage package, out long packageImportedCount, out long totalImportedCount, out bool requireFlagging)
        {
            requireFlagging = false;
            var eventPackage = package as HdEventTransferablePackage;
            if (eventPackage == null)
            {
                throw new ArgumentException("invalid transferable package type", nameof(package));
            }

            if (!m_importedCount.TryGetValue(eventPackage.EventType, out var currentCount))
            {
                currentCount = 0;
            }

            // The count comes from PackageContentsCount, not from the number of items written, and
            // is added before any insert; if an insert throws, the total already includes this
            // package.
            m_importedCount[eventPackage.EventType] = currentCount + eventPackage.PackageContentsCount;

            foreach (var lantariaEventItem in eventPackage.Items)
            {
                m_writer.Insert(lantariaEventItem);
            }

            // Example: packages of 40 and 25 alarms give totals of 40, then 65.
            totalImportedCount = m_importedCount[eventPackage.EventType];
            packageImportedCount = eventPackage.PackageContentsCount;
        }

        #endregion

        #region IDisposable

        /// <summary>
        /// Releases unmanaged and - optionally - managed resources
        /// </summary>
        public void Dispose()
        {
            m_writer.Dispose();
        }

        #endregion
    }
}
