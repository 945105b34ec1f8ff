using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.DataRepository;
using ch.AlraBex.Lantaria.DataRepository.Hd;
using System.IO;
using ch.AlraBex.Lantaria.DataRepository.FilesAccess;

namespace ch.AlraBex.Lantaria.DataManagement.Hd.Copy.HdImporter
{
    /// <summary>
    /// HD concrete importer for file
    /// </summary>
    /// <seealso cref="IHdImporter" />
    public class HdFileImporter : IHdImporter
    {
        private readonly IFilesAccess _filesAccess;

        private readonly Dictionary<DataRepositoryContentIdentifier, int> _importedCount = new Dictionary<DataRepositoryContentIdentifier, int>();

        #region Constructor
        /// <summary>
        /// Initializes a new instance of the <see cref="HdFileImporter"/> class.
        /// </summary>
        /// <param name="hdRepository">The hd repository.</param>        
        public HdFileImporter(IHdDataRepository hdRepository)
        {
            // No null check here, unlike the other importers: a null repository surfaces as a
            // NullReferenceException at this line.
            _filesAccess = hdRepository.FilesAccess;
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
            return transferablePackage is HdFileTransferablePackage;
        }

        /// <summary>
        /// Imports the specified transferable package.
        /// </summary>
        /// <param name="package">The transferable package.</param>
        public void Import(HdTransferablePackage package, out long packageImportedCount, out long totalImportedCount, out bool requireFlagging)
        {
            requireFlagging = false;
            var fileImportPackage = package as HdFileTransferablePackage;
            if (fileImportPackage == null)
            {
                throw new ArgumentException("invalid transferable package type", nameof(package));
            }

            // The stream is disposed once SetFile returns, so SetFile must finish with the stream
            // before returning.
            using (var fileStream = new SafeFinalizerFileStream(fileImportPackage.TemporaryFilePath, FileMode.Open, FileAccess.ReadWrite))
            {
                _filesAccess.SetFile(fileImportPackage.ArchiveFilePath, fileStream);
            }

            // The file is stored first and counted after, so a failed SetFile leaves the count
            // unchanged.
            if (!_importedCount.TryGetValue(fileImportPackage.Identifier, out var currentCount))
            {
                currentCount = 0;
            }

            // Each package carries exactly one file, so the total per identifier grows by one per
            // call.
            _importedCount[fileImportPackage.Identifier] = currentCount + 1;

            totalImportedCount = _importedCount[fileImportPackage.Identifier];
            packageImportedCount = 1;
        }

        #endregion

        /// <summary>
        /// Nothing to release: the files access belongs to the repository, not to this importer.
        /// </summary>
        public void Dispose()
        {

        }
    }
}
