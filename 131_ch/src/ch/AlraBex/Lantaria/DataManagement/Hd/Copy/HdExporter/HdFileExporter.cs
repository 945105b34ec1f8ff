using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using ch.AlraBex.Lantaria.DataManagement.Common.Copy;
using ch.AlraBex.Lantaria.DataRepository;
using ch.AlraBex.Lantaria.DataRepository.Hd;

namespace ch.AlraBex.Lantaria.DataManagement.Hd.Copy.HdExporter
{
	public abstract class HdFileExporter : IHdExporter
	{
		private readonly IHdDataRepository _repository;

		private readonly CopyDataManagementJobOptions _copyOptions;

		private readonly string _tempFolder;

		private readonly DataRepositoryContentIdentifier _contentIdentifier;

		private Queue<string> _filesToExport = new Queue<string>();

		public int DataTypesToExportCount { get; private set; }

		protected HdFileExporter(IHdDataRepository repository, CopyDataManagementJobOptions copyOptions, string tempFolder, DataRepositoryContentIdentifier contentIdentifier)
		{
			_repository = repository ?? throw new ArgumentNullException(nameof(repository));
			_copyOptions = copyOptions ?? throw new ArgumentNullException(nameof(copyOptions));
			if (string.IsNullOrWhiteSpace(tempFolder))
			{
				throw new ArgumentNullException(nameof(tempFolder));
			}
			_tempFolder = tempFolder;
			_contentIdentifier = contentIdentifier ?? throw new ArgumentNullException(nameof(contentIdentifier));
		}

		protected void Initialize()
		{
			if (!_repository.FilesAccess.SupportsFilesAccess)
			{
				_filesToExport = new Queue<string>();
			}
			else
			{
				_filesToExport = new Queue<string>(GetFilesToExport(_copyOptions, _repository).Where(f => _repository.FilesAccess.ContainsFile(f)));
			}
			DataTypesToExportCount = _filesToExport.Count > 0 ? 1 : 0;
		}

		protected abstract IList<string> GetFilesToExport(CopyDataManagementJobOptions copyOptions, IHdDataRepository repository);

		public bool CanExport()
		{
			return _filesToExport.Count > 0;
		}

		public HdTransferablePackage Export()
		{
			string relativeFilePath = _filesToExport.Dequeue();
			if (!_repository.FilesAccess.TryGetFile(relativeFilePath, out var fileStream))
			{
				throw new FileNotFoundException("The file to export does not exist in the repository", relativeFilePath);
			}
			Directory.CreateDirectory(_tempFolder);
			string temporaryFilePath = Path.Combine(_tempFolder, Guid.NewGuid().ToString("N"));
			using (fileStream)
			{
				using (FileStream temporaryFileStream = File.Create(temporaryFilePath))
				{
					fileStream.CopyTo(temporaryFileStream);
				}
			}
			HdFileTransferablePackage package = new HdFileTransferablePackage(_contentIdentifier, relativeFilePath, temporaryFilePath, _repository.GeneralInformationsAccess.ConfigurationIdentifier);
			if (_filesToExport.Count == 0)
			{
				package.FlagAsLastPackage();
			}
			return package;
		}

		public virtual void Dispose()
		{
			_filesToExport.Clear();
		}
	}
}
