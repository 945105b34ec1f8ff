/*
 * Turns a sequence of data items into another sequence and is disposed when processing ends.
 */
using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Data;

namespace ch.AlraBex.Lantaria.DataRepository.Tools
{
	public interface IProcessingBlockController : IDisposable
	{
		IEnumerable<ILantariaDataItem> PerformProcessing(IEnumerable<ILantariaDataItem> dataItems);
	}
}
