using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration.Filters.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Range;
using ch.AlraBex.Lantaria.DataRepository.Hd.DataAccess;

namespace ch.AlraBex.Lantaria.DataRepository.Hd
{
	public interface IHdDataAccess : IDataAccess, IHdAccess, IDisposable
	{
		IHdDataFilesMapping FilesMapping { get; }

		IEnumerable<IHdDataFileDefinition> DataFilesDefinitions { get; }

		long GetDataCount(DataFilter filter, bool callingThreadAlreadyHoldLock = false);

		long GetDataCount(IHdDataFileDefinition fileDefinition, TimeRange timeRange, bool callingThreadAlreadyHoldLock = false);

		IHdDataStatisticsReader GetStatisticsReader();

		IHdDataWriter GetWriter(IHdDataFileOptions hdDataFileOptions, bool callingThreadAlreadyHoldLock = false);

		IEnumerable<DataAvailabilityInfo> GetDataAvailability(DataFilter dataFilter);

		bool TryGetDataRange(out TimeRange dataRange);

		IEnumerable<IHdDataRepositoryUpdaterDescriptor> GetDataRepositoryUpdateDescriptors(out bool archiveTooRecent);
	}
}
