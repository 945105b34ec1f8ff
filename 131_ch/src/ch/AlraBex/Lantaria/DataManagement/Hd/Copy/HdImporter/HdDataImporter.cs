/*
 * Base for importers of HD data packages. Subclasses supply the data writer and whether the copy
 * is incremental, and this class writes each item and keeps import totals per content identifier.
 */
using System;
using System.Collections.Generic;

using ch.AlraBex.Lantaria.DataRepository.Hd;
using ch.AlraBex.Lantaria.DataRepository.Hd.DataAccess;

namespace ch.AlraBex.Lantaria.DataManagement.Hd.Copy.HdImporter
{
    public abstract class HdDataImporter : IHdImporter, IDisposable
    {
        /// <summary>
        /// Entity last written in a non-incremental copy; Guid.Empty means none yet, and the value
        /// carries across packages.
        /// </summary>
        private Guid _currentImportedDataEntityId = Guid.Empty;

        private readonly Dictionary<DataRepository.DataRepositoryContentIdentifier, int> _importedCount = new Dictionary<DataRepository.DataRepositoryContentIdentifier, int>();

        protected abstract IHdDataWriter DataWriter { get; }

        protected abstract bool IsIncrementalCopy { get; }

        public bool CanImport(HdTransferablePackage transferablePackage)
        {
            return transferablePackage is HdDataTransferablePackage;
        }

        public abstract void Dispose();

        public void Import(HdTransferablePackage package, out long packageImportedCount, out long totalImportedCount, out bool requireFlagging)
        {
            requireFlagging = false;

            var dataPackage = package as HdDataTransferablePackage;
            if (dataPackage == null)
            {
                throw new ArgumentException($"package must be a {nameof(HdDataTransferablePackage)}", nameof(package));
            }

            if (!_importedCount.TryGetValue(dataPackage.Identifier, out int value))
            {
                value = 0;
            }
            // Missing identifiers start at zero, so a first package of 4 items stores 4 and a
            // following one of 6 stores 10.
            _importedCount[dataPackage.Identifier] = value + dataPackage.PackageContentsCount;

            foreach (var hdRawItem in dataPackage.Items)
            {
                // In a full copy, a change of entity closes the previous entity's open files
                // before writing; e.g. entities A, A, B close them once, just before the first B.
                // Incremental copies never close files here.
                if (!IsIncrementalCopy && hdRawItem.EntityIdentifier.Id != _currentImportedDataEntityId)
                {
                    if (!_currentImportedDataEntityId.Equals(Guid.Empty))
                    {
                        DataWriter.CloseOpenedDataFiles();
                    }
                    _currentImportedDataEntityId = hdRawItem.EntityIdentifier.Id;
                }

                DataWriter.Write(hdRawItem);
            }

            totalImportedCount = _importedCount[dataPackage.Identifier];
            packageImportedCount = dataPackage.PackageContentsCount;
        }
    }
}
