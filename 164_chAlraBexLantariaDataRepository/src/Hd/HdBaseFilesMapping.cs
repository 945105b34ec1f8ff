using System.Collections.Generic;

namespace ch.AlraBex.Lantaria.DataRepository.Hd
{
	public abstract class HdBaseFilesMapping : IHdBaseFilesMapping
	{
		public IFilesArchive FilesArchive { get; set; }

		public abstract IEnumerable<IHdFileMapping> FileMappings { get; }

		protected HdBaseFilesMapping()
		{
		}

		protected HdBaseFilesMapping(IFilesArchive filesArchive)
		{
			FilesArchive = filesArchive;
		}

		protected bool MoveCorruptedFile(string filePath)
		{
			if (FilesArchive == null || string.IsNullOrEmpty(filePath) || !FilesArchive.ContainsFile(filePath))
			{
				return false;
			}
			string corruptedFilePath = HdConstants.CORRUPTED_FOLDER_NAME + "/" + filePath.Replace('\\', '/').TrimStart('/');
			int separatorIndex = corruptedFilePath.LastIndexOf('/');
			FilesArchive.CreateDirectory(corruptedFilePath.Substring(0, separatorIndex));
			if (FilesArchive.ContainsFile(corruptedFilePath))
			{
				FilesArchive.RemoveFile(corruptedFilePath);
			}
			return FilesArchive.MoveFile(filePath, corruptedFilePath);
		}
	}
}
