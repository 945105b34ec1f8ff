/*
 * Reads raw bytes into a caller-supplied buffer at an offset and is disposed when reading ends.
 */
using System;

namespace ch.AlraBex.Lantaria.DataRepository.Tools
{
	public interface IBufferReader : IDisposable
	{
		int Read(byte[] buffer, int offset, int length, bool variableSizeDataBuffer = false);
	}
}
