using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.DataManagement.Common.Copy;
using ch.AlraBex.Lantaria.DataRepository;
using ch.AlraBex.Lantaria.DataRepository.FilesAccess;
using ch.AlraBex.Lantaria.DataRepository.Hd;

namespace ch.AlraBex.Lantaria.DataManagement.Hd.Copy.HdExporter
{
    /// <summary>
    /// Exports one file, identified by a FileIdentifier, through the shared file-export logic of
    /// the base class.
    /// </summary>
    public class GenericFileExporter : HdFileExporter
    {
        private readonly FileIdentifier _fileIdentifier;

        #region Constructor
        /// <summary>
        /// Initializes a new instance of the <see cref="GenericFileExporter"/> class.
        /// </summary>
        /// <param name="repository">the HD repository</param>
        /// <param name="copyOptions">The copy options.</param>
        /// <param name="tempFolder">The temp folder.</param>
        /// <param name="contentIdentifier">The content identifier.</param>
        /// <param name="fileIdentifier">The file identifier</param>
        /// <exception cref="ArgumentNullException">
        /// fileIdentifier
        /// </exception>
        public GenericFileExporter(IHdDataRepository repository, CopyDataManagementJobOptions copyOptions, string tempFolder, DataRepositoryContentIdentifier contentIdentifier, FileIdentifier fileIdentifier)
            : base(repository, copyOptions, tempFolder, contentIdentifier)
        {
            // The base constructor runs before this assignment, so Initialize is called here, once
            // the identifier is set, as GetFilesToExport depends on it.
            _fileIdentifier = fileIdentifier ?? throw new ArgumentNullException(nameof(fileIdentifier));
            Initialize();
        }

        #endregion

        protected override IList<string> GetFilesToExport(CopyDataManagementJobOptions copyOptions, IHdDataRepository repository)
        {
            // Always a single-entry list holding the file's path relative to the repository.
            return new List<string> { repository.FilesAccess.GetRelativePath(_fileIdentifier) };
        }
    }
}
