using System;

namespace ch.AlraBex.Lantaria.DataRepository.Hd
{
	public interface IHdDataFileWriter : IDisposable
	{
		ThreadSafeBinaryWriter BinaryWriter { get; }

		ThreadSafeBinaryWriter VariableSizeDataBinaryWriter { get; }

		IHdFileMapping FileMapping { get; }
	}
}
