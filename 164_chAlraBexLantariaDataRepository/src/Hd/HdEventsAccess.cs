using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using ch.AlraBex.Lantaria.Common.Configuration.Filters.Events;
using ch.AlraBex.Lantaria.Common.Configuration.Range;

namespace ch.AlraBex.Lantaria.DataRepository.Hd
{
	public abstract class HdEventsAccess<THdEventsWriter> : HdAccessBase, IHdEventsAccess, IEventsAccess, IHdAccess
		where THdEventsWriter : IHdEventsWriter
	{
		private static readonly Logger _logger = LoggerProvider.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

		protected IHdDataRepository DataRepository { get; }

		public abstract HdEventsFilesMapping FilesMapping { get; }

		public virtual bool SupportsRead => true;

		public virtual bool SupportsWrite => true;

		IHdEventsFilesMapping IHdEventsAccess.FilesMapping => FilesMapping;

		public IEnumerable<IHdEventsFileDefinition> EventsFileDefinitions => HdEventsProvider.AvailableEventFilesDefinitionByEventType.Values.Distinct().ToArray();

		protected HdEventsAccess(IHdDataRepository dataRepository)
		{
			DataRepository = dataRepository ?? throw new ArgumentNullException(nameof(dataRepository));
		}

		public abstract ch.AlraBex.Lantaria.DataRepository.IEventsReader GetReader(EventFilter filter, bool callingThreadAlreadyHoldLock = false);

		public abstract long GetEventsCount(EventFilter filter, CancellationToken cancellationToken = default(CancellationToken), bool callingThreadAlreadyHoldLock = false);

		public abstract long GetEventsCount(IHdEventsFileDefinition fileDefinition, TimeRange timeRange, CancellationToken cancellationToken = default(CancellationToken), bool callingThreadAlreadyHoldLock = false);

		public abstract IHdEventsStatisticsReader GetStatisticsReader();

		public abstract THdEventsWriter GetWriter(IHdEventsFileOptions eventsFileOptions, bool callingThreadAlreadyHoldLock = false);

		public virtual THdEventsWriter GetWriter(bool callingThreadAlreadyHoldLock = false)
		{
			return GetWriter(new HdEventsFileOptions(), callingThreadAlreadyHoldLock);
		}

		IHdEventsWriter IHdEventsAccess.GetWriter(IHdEventsFileOptions eventsFileOptions, bool callingThreadAlreadyHoldLock)
		{
			return GetWriter(eventsFileOptions, callingThreadAlreadyHoldLock);
		}

		IHdEventsWriter IHdEventsAccess.GetWriter(bool callingThreadAlreadyHoldLock)
		{
			return GetWriter(callingThreadAlreadyHoldLock);
		}

		IEventsWriter IEventsAccess.GetWriter(bool callingThreadAlreadyHoldLock)
		{
			return GetWriter(callingThreadAlreadyHoldLock);
		}

		public bool TryGetEventsRange(out TimeRange dataRange)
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
			return HdAccessUpdateDescriptors.Get(DataRepository, EventsFileDefinitions, fileType => FilesMapping != null && FilesMapping.TryGetFilesMappings(fileType, out IEnumerable<IHdFileMapping> fileMappings) ? fileMappings : null, out archiveTooRecent);
		}
	}
}
