/*
 * Checks whether a file type identifier is supported and opens a reader for a named file.
 */
using System;

namespace ch.AlraBex.Lantaria.DataRepository.Tools
{
	public interface IBufferReaderFactory
	{
		bool IsSupported(Guid fileTypeIdentifier);

		IBufferReader CreateBufferReader(string fileName);
	} 
}
