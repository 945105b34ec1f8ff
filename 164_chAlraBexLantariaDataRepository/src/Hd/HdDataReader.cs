/*
 * Wraps one inner HD reader and forwards reading, decimation information, watchdog resets and
 * disposal to it. The filter-based constructor builds a NonOrderedHdDataReader when the filter has
 * no OrderedConstraint, and an HdMultiEntityDataReader otherwise. The mapping-based constructor
 * always builds a NonOrderedHdDataReader. Both then relay the inner reader's progress events with
 * this wrapper as sender.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration.Cache;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Filters;
using ch.AlraBex.Lantaria.Common.Configuration.Filters.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Configuration.Utils;
using ch.AlraBex.Lantaria.DataRepository.Hd.Common;

namespace ch.AlraBex.Lantaria.DataRepository.Hd
{
	public abstract class HdDataReader : IHdDataReader, ILantariaDataReader, IDisposable, ILantariaDataReaderWithProgress, IResettableWatchdogTimerReader
	{
		/// <summary>
		/// Assigned once in a constructor and owned by this wrapper, which disposes it in Dispose.
		/// </summary>
		private readonly IHdDataReader _dataReader;

		public IEnumerable<DecimationInformation> DecimationInformation => _dataReader.DecimationInformation;

		public event EventHandler<ILantariaDataReaderWithProgress, System.ComponentModel.ProgressChangedEventArgs>? ProgressChanged;

		protected HdDataReader(IEnumerable<IHdPackageAccess> packageAccesses, IFilesLocker<DataLockIdentifier> filesLocker, DataEntityCacheGroup dataEntityCacheGroup, DataFilter filter, bool headerOnly, IFilesArchive filesArchive, IHdDataFilesMapping dataFilesMapping)
		{
			if (filter == null)
			{
				throw new ArgumentNullException("filter");
			}
			// Only whether at least one OrderedConstraint exists matters here; its contents are
			// not inspected.
			if (filter.Constraints.OfType<OrderedConstraint>().FirstOrDefault() == null)
			{
				_dataReader = new NonOrderedHdDataReader(packageAccesses, filesLocker, dataEntityCacheGroup, filter, headerOnly, filesArchive, dataFilesMapping, FileArchiveStreamMode.MemoryStream);
			}
			else
			{
				_dataReader = new HdMultiEntityDataReader(packageAccesses, filesLocker, dataEntityCacheGroup, filter, headerOnly, filesArchive, dataFilesMapping);
			}
			// Must run after _dataReader is assigned, because it subscribes to that reader's
			// event.
			WrapDataReaderEvents();
		}

		protected HdDataReader(IEnumerable<IHdPackageAccess> packageAccesses, IFilesLocker<DataLockIdentifier> filesLocker, IDataEntity dataEntity, DataEntityCacheGroup dataEntityCacheGroup, IEnumerable<IHdFileMapping> fileMappings, bool headerOnly, IFilesArchive filesArchive)
		{
			_dataReader = new NonOrderedHdDataReader(packageAccesses, filesLocker, dataEntity, dataEntityCacheGroup, fileMappings, headerOnly, filesArchive, FileArchiveStreamMode.MemoryStream);
			WrapDataReaderEvents();
		}

		public bool TryRead(out ILantariaDataItem dataItem)
		{
			return _dataReader.TryRead(out dataItem);
		}

		/// <summary>
		/// The cast throws InvalidCastException if the inner reader does not implement
		/// IResettableWatchdogTimerReader.
		/// </summary>
		public void ResetWatchdogTimer()
		{
			((IResettableWatchdogTimerReader)(object)_dataReader).ResetWatchdogTimer();
		}

		/// <summary>
		/// Groups mappings by FileVersion and sorts the groups by version; for versions 2.0, 1.0,
		/// 2.0 the ascending result is a 1.0 group with one mapping, then a 2.0 group with two.
		/// </summary>
		public static IOrderedEnumerable<IGrouping<Version, IHdFileMapping>> GetHdFileMappingsByVersion(IEnumerable<IHdFileMapping> hdFileMappings, bool versionOrderByDescending = false)
		{
			IEnumerable<IGrouping<Version, IHdFileMapping>> source = from fm in hdFileMappings
				group fm by fm.FileVersion;
			if (!versionOrderByDescending)
			{
				return source.OrderBy((IGrouping<Version, IHdFileMapping> fm) => fm.Key);
			}
			return source.OrderByDescending((IGrouping<Version, IHdFileMapping> fm) => fm.Key);
		}

		public void Dispose()
		{
			_dataReader.Dispose();
		}

		private void WrapDataReaderEvents()
		{
			// If the inner reader does not report progress, this wrapper's ProgressChanged is
			// never raised.
			if (_dataReader is ILantariaDataReaderWithProgress lantariaDataReaderWithProgress)
			{
				lantariaDataReaderWithProgress.ProgressChanged += delegate(ILantariaDataReaderWithProgress _, System.ComponentModel.ProgressChangedEventArgs a)
				{
					this.ProgressChanged?.Invoke(this, a);
				};
			}
		}
	}
}
