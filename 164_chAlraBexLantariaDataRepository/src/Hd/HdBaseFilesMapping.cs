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
	}
}
