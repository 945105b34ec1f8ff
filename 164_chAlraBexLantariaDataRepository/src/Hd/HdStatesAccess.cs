using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using ch.AlraBex.Lantaria.Common.Configuration.Filters.States;
using ch.AlraBex.Lantaria.Common.Configuration.Range;

namespace ch.AlraBex.Lantaria.DataRepository.Hd
{
	public abstract class HdStatesAccess<THdStatesWriter> : HdAccessBase, IHdStatesAccess, IStatesAccess, IHdAccess
		where THdStatesWriter : IHdStatesWriter
	{
		private static readonly Logger _logger = LoggerProvider.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

		protected IHdDataRepository DataRepository { get; }

		public abstract HdStatesFilesMapping FilesMapping { get; }

		public virtual bool SupportsRead => true;

		public virtual bool SupportsWrite => true;

		IHdStatesFilesMapping IHdStatesAccess.FilesMapping => FilesMapping;

		public IEnumerable<IHdStatesFileDefinition> StatesFileDefinitions => new[] { HdStatesProvider.StatesFileDefinition };

		protected HdStatesAccess(IHdDataRepository dataRepository)
		{
			DataRepository = dataRepository ?? throw new ArgumentNullException(nameof(dataRepository));
		}

		public abstract IStatesReader GetReader(StatesFilter filter, bool callingThreadAlreadyHoldLock = false);

		public abstract long GetStatesCount(StatesFilter filter, CancellationToken cancellationToken = default(CancellationToken), bool callingThreadAlreadyHoldLock = false);

		public abstract long GetStatesCount(IHdStatesFileDefinition fileDefinition, TimeRange timeRange, CancellationToken cancellationToken = default(CancellationToken), bool callingThreadAlreadyHoldLock = false);

		public abstract bool HasStates(StatesFilter filter, bool callingThreadAlreadyHoldLock = false);

		public abstract IHdStatesStatisticsReader GetStatisticsReader();

		public abstract THdStatesWriter GetWriter(IHdStatesFileOptions statesFileOptions, bool callingThreadAlreadyHoldLock = false);

		public virtual THdStatesWriter GetWriter(bool callingThreadAlreadyHoldLock = false)
		{
			return GetWriter(new HdStatesFileOptions(), callingThreadAlreadyHoldLock);
		}

		IHdStatesWriter IHdStatesAccess.GetWriter(IHdStatesFileOptions statesFileOptions, bool callingThreadAlreadyHoldLock)
		{
			return GetWriter(statesFileOptions, callingThreadAlreadyHoldLock);
		}

		IHdStatesWriter IHdStatesAccess.GetWriter(bool callingThreadAlreadyHoldLock)
		{
			return GetWriter(callingThreadAlreadyHoldLock);
		}

		IStatesWriter IStatesAccess.GetWriter(bool callingThreadAlreadyHoldLock)
		{
			return GetWriter(callingThreadAlreadyHoldLock);
		}

		public bool TryGetStatesRange(out TimeRange dataRange)
		{
			try
			{
				IEnumerable<IHdFileMapping> fileMappings = FilesMapping?.FileMappings?.Where(m => m.TimeRangeFrom != DateTime.MinValue || m.TimeRangeTo != DateTime.MinValue).ToArray();
				if (fileMappings != null && fileMappings.Any())
				{
					dataRange = new TimeRange(fileMappings.Min(m => m.TimeRangeFrom), fileMappings.Max(m => m.TimeRangeTo));
					return dataRange.IsValidOrEmpty;
				}
			}
			catch (Exception e)
			{
				_logger.Error(e, MethodBase.GetCurrentMethod());
			}
			dataRange = null;
			return false;
		}

		public IEnumerable<IHdDataRepositoryUpdaterDescriptor> GetDataRepositoryUpdateDescriptors(out bool archiveTooRecent)
		{
			return HdAccessUpdateDescriptors.Get(DataRepository, StatesFileDefinitions, fileType => FilesMapping != null && FilesMapping.TryGetFilesMappingsByFileType(fileType, out IEnumerable<IHdFileMapping> fileMappings) ? fileMappings : null, out archiveTooRecent);
		}
	}
}
