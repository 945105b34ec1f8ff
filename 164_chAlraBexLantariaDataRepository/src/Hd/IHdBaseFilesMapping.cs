using System.Collections.Generic;

namespace ch.AlraBex.Lantaria.DataRepository.Hd
{
	public interface IHdBaseFilesMapping
	{
		IFilesArchive FilesArchive { get; }

		IEnumerable<IHdFileMapping> FileMappings { get; }
	}
}
