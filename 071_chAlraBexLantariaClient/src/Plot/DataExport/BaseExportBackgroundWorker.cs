using ch.AlraBex.Lantaria.Client.DataHandling;
using ch.AlraBex.Lantaria.Client.DataHandling.Export;
using ch.AlraBex.Lantaria.Client.Plot.Properties;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Filters;
using ch.AlraBex.Lantaria.Common.Configuration.Filters.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Range;
using ch.AlraBex.Lantaria.Configuration.Utils;
using ch.AlraBex.Lantaria.Threading;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace ch.AlraBex.Lantaria.Client.Plot.DataExport
{
    using Resources = ch.AlraBex.Lantaria.Client.Plot.Properties.Resources;
	/// <summary>
	/// Base class from <see cref="IDataExportBackgroundWorker"/>
	/// </summary>
	public abstract class BaseExportBackgroundWorker : IDataExportBackgroundWorker
	{
		private const string UNIT_RECTIFIER_SEPARATOR = "/";
		private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(BaseExportBackgroundWorker));




		/// <summary>
		/// Export Type Accessor to manage translation
		/// </summary>
		public abstract string ExportType { get; }

		#region IBackgroundWorker

		/// <inheritdoc/>
		public event EventHandler<VerboseProgressChangedEventArgs> ProgressChanged;

		/// <inheritdoc/>
		public event EventHandler<CompletionProgressChangedEventArgs> RunWorkerCompleted;

		/// <inheritdoc/>
		public event EventHandler<string> InformationGenerated;

		/// <inheritdoc />
		public abstract string Name { get; }

		#endregion IBackgroundWorker

		#region IDataExportBackgroundWorker

		/// <inheritdoc />
		public virtual void Dispose()
		{
		}

		#endregion IDataExportBackgroundWorker

		/// <summary>
		/// Initializes a new instance of the <see cref="BaseExportBackgroundWorker"/> class
		/// </summary>
		/// <param name="dataProvider"></param>
		protected BaseExportBackgroundWorker(IDataHandlingDataProvider dataProvider)
		{
			if (dataProvider == null)
			{
				throw new ArgumentNullException(nameof(dataProvider));
			}

			this.DataProvider = dataProvider;
		}

		/// <summary>
		/// Data provider to interact with measurement data
		/// </summary>
		protected IDataHandlingDataProvider DataProvider { get; }

		/// <summary>
		/// Token for cancel
		/// </summary>
		protected CancellationTokenSource CancellationTokenSource { get; private set; }

		/// <summary>
		/// Gets whether the background worker has been requested to cancel
		/// </summary>
		public bool CancellationPending => (CancellationTokenSource != null)
			&& CancellationTokenSource.IsCancellationRequested;

		/// <inheritdoc />
		public bool IsBusy { get; protected set; }

		/// <inheritdoc />
		public bool IsProgressDeterminate => true;

		/// <summary>
		/// Current progress level in percent
		/// </summary>
		protected int CurrentProgressPercentage { get; set; }

		/// <summary>
		/// Data readers and corresponding progress
		/// </summary>
		protected Dictionary<ILantariaDataReaderWithProgress, int> ReadersProgressPercentage { get; set; } = [];

		/// <inheritdoc/>
		public Task RunAsync()
		{
			// The busy check and the new token source run inside the monitored task, so a second
			// start fails there with the resource message instead of throwing on the calling
			// thread.
			return MonitoredTask.ExecuteTask(() =>
			{
				if (IsBusy)
				{
					throw new InvalidOperationException(Resources.Export_IsProcessing);
				}

				IsBusy = true;
				// A fresh source is created for every run, so a cancellation from an earlier run
				// does not carry over.
				CancellationTokenSource = new CancellationTokenSource();
				DoWork();
			});
		}

		/// <inheritdoc/>
		public async Task CancelAsync()
		{
			// Progress is announced before the token is cancelled, with no verbose message.
			this.NotifyProgressChanged();

			// Does nothing when no run has started, because the source is still null then.
			this.CancellationTokenSource?.Cancel();

			// Completes at once; the caller is not made to wait for the worker to stop.
			await Task.Delay(0);
		}

		/// <summary>
		/// Do Work
		/// </summary>
		protected abstract void DoWork();

		/// <summary>
		/// Do common initialization work
		/// </summary>
		protected void DoWorkInitialization()
		{
			// Returns quietly when cancellation was already requested, so no zero-percent progress
			// is sent and the view check is skipped.
			if (CancellationTokenSource.IsCancellationRequested)
			{
				return;
			}

			CurrentProgressPercentage = 0;
			this.NotifyProgressChangedWithCurrentPercentage();

			// Check ViewReader only, because Export must be done from a View
			if (!DataProvider.HistoricalDataProvider.SupportReaderRequests)
			{
				throw new InvalidOperationException("Export can only be done from a View");
			}
		}

		/// <summary>
		/// Try to Get a Data Reader
		/// </summary>
		/// <param name="timeRanges"></param>
		/// <param name="exportDataInfo"></param>
		/// <param name="dataReader"></param>
		/// <returns>Data Reader</returns>
		protected bool TryGetDataReader(IEnumerable<TimeRange> timeRanges, ExportDataInfo exportDataInfo, out ILantariaDataReaderWithProgress dataReader)
		{
			// Invalid ranges are dropped; when none remain, no time constraint is added and the
			// reader covers the whole history of the entity.
			var timeRangesCheck = (timeRanges ?? Enumerable.Empty<TimeRange>()).Where(r => r.IsValid) ?? Enumerable.Empty<TimeRange>();

			try
			{
				var dataFilter = new DataFilter();
				dataFilter.EntityIdentifiers.Add(exportDataInfo.DataEntityIdentifier);
				if (timeRangesCheck.Any())
				{
					dataFilter.Constraints.Add(new AbsoluteTimeConstraint(timeRangesCheck));
				}

				// The cast assumes the provider hands back readers that report progress; any other
				// reader type throws here and is reported as a failure through the false return.
				dataReader = (ILantariaDataReaderWithProgress)DataProvider.HistoricalDataProvider.GetReader(dataFilter, false);
				return true;
			}
			catch (Exception ex)
			{
				// The exception is logged and swallowed, so callers see only false and a null
				// reader.
				_logger.Error(ex, "Unable to create a Data Reader with the following filter:\n{0}");

				dataReader = null;
				return false;
			}
		}

		/// <summary>
		/// Try to Get a Data Reader
		/// </summary>
		/// <param name="timeRanges"></param>
		/// <param name="exportDataInfos"></param>
		/// <param name="dataReader"></param>
		/// <returns>Data Reader</returns>
		protected bool TryGetDataReader(IEnumerable<TimeRange> timeRanges, IReadOnlyList<ExportDataInfo> exportDataInfos, out ILantariaDataReaderWithProgress dataReader)
		{
			var timeRangesCheck = (timeRanges ?? Enumerable.Empty<TimeRange>()).Where(r => r.IsValid) ?? Enumerable.Empty<TimeRange>();

			try
			{
				var dataFilter = new DataFilter();
				// All entities share one filter, so a single reader delivers them together.
				exportDataInfos.ForEach(i => dataFilter.EntityIdentifiers.Add(i.DataEntityIdentifier));
				if (timeRangesCheck.Any())
				{
					dataFilter.Constraints.Add(new AbsoluteTimeConstraint(timeRangesCheck));
				}
				// Unlike the single-entity overload, this reader is asked for ordered data,
				// because several entities are read through one stream.
				dataFilter.Constraints.Add(new OrderedConstraint());

				dataReader = (ILantariaDataReaderWithProgress)DataProvider.HistoricalDataProvider.GetReader(dataFilter, false);
				return true;
			}
			catch (Exception ex)
			{
				_logger.Error(ex, "Unable to create a Data Reader with the following filter:\n{0}");

				dataReader = null;
				return false;
			}
		}

		/// <summary>
		/// Get Unit text
		/// </summary>
		/// <param name="dimension"></param>
		/// <returns></returns>
		protected static string GetUnitRectifierText(ExportDataDimensionInfo dimension)
		{
			if (dimension.Unit == null)
			{
				return string.Empty;
			}

			// With a rectifier the text becomes symbol, slash, abbreviation; without one it is the
			// symbol alone.
			return dimension.Rectifier != null
				? dimension.Unit.Symbol + UNIT_RECTIFIER_SEPARATOR + dimension.Rectifier.Abbreviation
				: dimension.Unit.Symbol;
		}

		/// <summary>
		/// Notify progress changed with a verbose message
		/// </summary>
		/// <param name="isVerboseMessageUpdate"></param>
		protected void NotifyProgressChangedWithCurrentPercentage(bool isVerboseMessageUpdate = false)
		{
			this.NotifyProgressChanged($"{Name}: {CurrentProgressPercentage}%", isVerboseMessageUpdate);
		}

		/// <summary>
		/// Notify progress changed with a verbose message
		/// </summary>
		/// <param name="verboseMessage"></param>
		/// <param name="isVerboseMessageUpdate"></param>
		protected void NotifyProgressChanged(string verboseMessage = null, bool isVerboseMessageUpdate = false)
		{
			ProgressChanged?.Invoke(this, new VerboseProgressChangedEventArgs(CurrentProgressPercentage, string.Format(Resources.Export_TaskName, ExportType), verboseMessage, isVerboseMessageUpdate));
		}

		/// <summary>
		/// Notify Run Worker (asynchronous upload operation) completed
		/// </summary>
		protected void NotifyRunWorkerCompleted()
		{
			// A normal completion carries no error message and the cancelled flag set to false.
			RunWorkerCompleted?.Invoke(this, new CompletionProgressChangedEventArgs(null, false));
		}

		/// <summary>
		/// Notify Run Worker (asynchronous upload operation) has been cancelled
		/// </summary>
		protected void NotifyRunWorkerCancelled()
		{
			// Cancellation is signalled through the same completion event, with the flag set to
			// true.
			RunWorkerCompleted?.Invoke(this, new CompletionProgressChangedEventArgs(null, true));
		}

		/// <summary>
		/// Notify Run Worker (asynchronous upload operation) in error
		/// </summary>
		/// <param name="errorMessage"></param>
		protected void NotifyRunWorkerError(string errorMessage)
		{
			RunWorkerCompleted?.Invoke(this, new CompletionProgressChangedEventArgs(errorMessage, false));
		}

		/// <summary>
		/// Register Data Reader Events
		/// </summary>
		/// <param name="dataReader"></param>
		protected void RegisterDataReaderEvents(ILantariaDataReaderWithProgress dataReader)
		{
			// Every registered reader must be unregistered again, otherwise its progress events
			// keep reaching this worker and keep it referenced.
			dataReader.ProgressChanged += OnDataReaderProgressChanged;
		}

		/// <summary>
		/// Unregister Data Reader Events
		/// </summary>
		/// <param name="dataReader"></param>
		protected void UnregisterDataReaderEvents(ILantariaDataReaderWithProgress dataReader)
		{
			dataReader.ProgressChanged -= OnDataReaderProgressChanged;
		}

		/// <summary>
		/// Event called when Data Reader progress has changed
		/// </summary>
		/// <param name="reader">Data Reader</param>
		/// <param name="args">Progress Changed Event Args</param>
		protected virtual void OnDataReaderProgressChanged(ILantariaDataReaderWithProgress reader, ProgressChangedEventArgs args)
		{
			// Save progress percentage for specific reader
			ReadersProgressPercentage[reader] = args.ProgressPercentage;

			// Update only if average is changed
			var progressAverage = (int)ReadersProgressPercentage.Values.Average();
			// Progress only ever moves forward: a reader that restarts or reports a lower value
			// can pull the average down, but the displayed percentage stays put. Example: readers
			// at 40 and 80 give 60; if the first drops to 20 the average becomes 50 and nothing is
			// sent.
			if (progressAverage > CurrentProgressPercentage)
			{
				CurrentProgressPercentage = progressAverage;
				this.NotifyProgressChangedWithCurrentPercentage();
			}
		}
	}
}
