using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.DataManagement.Common.Copy;
using ch.AlraBex.Lantaria.DataRepository;
using ch.AlraBex.Lantaria.DataRepository.FilesAccess;
using ch.AlraBex.Lantaria.DataRepository.Hd;

namespace ch.AlraBex.Lantaria.DataManagement.Hd.Copy.HdExporter
{
    /// <summary>
    /// Exports the files of one folder through the shared file-export logic of the base class.
    /// </summary>
    public class GenericFolderExporter : HdFileExporter
    {
        private readonly FileIdentifier _fileIdentifier;

        #region Constructor
        /// <summary>
        /// Initializes a new instance of the <see cref="GenericFolderExporter"/> class.
        /// </summary>
        /// <param name="repository">the HD repository</param>
        /// <param name="copyOptions">The copy options.</param>
        /// <param name="tempFolder">The temp folder.</param>
        /// <param name="contentIdentifier">The content identifier.</param>
        /// <param name="fileIdentifier">The file identifier</param>
        public GenericFolderExporter(IHdDataRepository repository, CopyDataManagementJobOptions copyOptions, string tempFolder, DataRepositoryContentIdentifier contentIdentifier, FileIdentifier fileIdentifier)
            : base(repository, copyOptions, tempFolder, contentIdentifier)
        {
            // Unlike the file exporter, no null check; a null identifier only fails once the
            // folder path is resolved.
            _fileIdentifier = fileIdentifier;
            // Called after the field is set so GetFilesToExport can resolve the folder.
            Initialize();
        }

        #endregion

        protected override IList<string> GetFilesToExport(CopyDataManagementJobOptions copyOptions, IHdDataRepository repository)
        {
            // The false argument is passed to GetFolderFiles as is; the list is materialized so
            // later changes to the folder do not alter the export set.
            return repository.FilesAccess.GetFolderFiles(repository.FilesAccess.GetRelativePath(_fileIdentifier), false).ToList();
        }
    }
}
