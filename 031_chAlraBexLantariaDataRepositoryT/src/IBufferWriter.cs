/*
 * Writes single data items to a sink and is disposed when writing ends.
 */
using System;
using ch.AlraBex.Lantaria.Data;

namespace ch.AlraBex.Lantaria.DataRepository.Tools
{
	public interface IBufferWriter : IDisposable
	{
		void Write(ILantariaDataItem dataItem);
	}
}
