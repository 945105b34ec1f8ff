/*
 * Checks whether a data entity can be written and creates a writer for a file with pair-count and
 * file-size limits.
 */
using ch.AlraBex.Lantaria.Configuration;

namespace ch.AlraBex.Lantaria.DataRepository.Tools
{
	public interface IBufferWriterFactory
	{
		bool IsSupported(IDataEntity dataEntity);

		IBufferWriter CreateBufferWriter(string fileName, int maxEntityFilePairs, int maxStaticFileSize, int maxVariableFileSize);
	} 
}
