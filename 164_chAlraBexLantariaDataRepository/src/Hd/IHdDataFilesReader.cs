using System;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;

namespace ch.AlraBex.Lantaria.DataRepository.Hd
{
	public interface IHdDataFilesReader : IHdFilesReader, IResettableWatchdogTimerReader, IDisposable
	{
		IDataEntity DataEntity { get; }

		long NumberOfAvailableItems { get; }

		long NumberOfReadItems { get; }

		bool MaximumNumberOfItemsReached { get; }

		bool MaximumNumberOfBlockReached { get; }

		bool TryRead(out ILantariaDataItem dataItem);
	}
}
