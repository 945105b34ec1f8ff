/*
 * Streams the historical data items that match a filter to a service client, on a task that the
 * constructor starts. ProcessRequest reads from the service's data reader and sends a begin
 * packet, then data packets, then an end packet carrying the reader's decimation information, or a
 * cancel or error packet instead. Each data packet is bounded by an approximate size and by
 * elapsed time. Every send goes through SendHistoricalData, which runs the client callback on its
 * own monitored task and tracks it with a pending-call counter. Cancel sets a flag and waits for
 * the processing task, and Dispose releases the two performance counters under a lock.
 */
#region Using Directives

using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.ServiceModel;
using System.Threading.Tasks;
using ch.AlraBex.Lantaria.Common.Configuration.Filters.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Configuration.Utils;
using ch.AlraBex.Lantaria.Server.Common;
using ch.AlraBex.Lantaria.Threading;
using IStorageManager = ch.AlraBex.Lantaria.Server.Common.IStorageManager;

#endregion

namespace ch.AlraBex.Lantaria.Server.WCF.Server.Services
{
	internal class HistoricalDataRequest : IDisposable
	{
		private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(HistoricalDataRequest));

		/// <summary>
		/// A data packet is sent once the sum of DataSize over its measured items reaches this
		/// value.
		/// </summary>
		private const long MAX_REQUEST_BUFFER_SIZE = 500000;

		private bool                   _abort;
		private readonly DataFilter    _requestFilter;
		private readonly Guid          _clientRequestId;
		private readonly HistoricalDataService _historicalDataService;
		/// <summary>
		/// Running total of items sent, used in log messages.
		/// </summary>
		private volatile int           _dataItemSentCount;
		private readonly IPerformanceCounter _pendingClientCallCounter;
		private readonly IPerformanceCounter _dataItemSentToClient;
		private readonly Task               _task;
		/// <summary>
		/// The begin packet and each data packet take the current value and increment it, while the
		/// cancel and end packets reuse the current value unchanged.
		/// </summary>
		private int                    _packetNumber = 1;
		private readonly object        _stopThreadLock = new object();

		public Guid ClientRequestId => _clientRequestId;

		public HistoricalDataRequest(Guid requestId, DataFilter request, HistoricalDataService historicalDataService)
		{
			_historicalDataService = historicalDataService ?? throw new ArgumentException("Invalid service object");
			_clientRequestId       = requestId;
			_requestFilter         = request               ?? throw new ArgumentNullException("Invalid DataRequestFilter");
			// Every request builds the same instance name from the shared pattern and this type's
			// name.
			var counterInstanceName = string.Format(HistoricalDataServicePerformanceCounters.CounterInstanceNamePattern, nameof(HistoricalDataRequest));
			_pendingClientCallCounter = HistoricalDataServicePerformanceCounters.CounterCreator.CreateCounterInstance(HistoricalDataServicePerformanceCounters.PENDING_CLIENT_CALL_COUNT_NAME, counterInstanceName);
			_dataItemSentToClient     = HistoricalDataServicePerformanceCounters.CounterCreator.CreateCounterInstance(HistoricalDataServicePerformanceCounters.DATA_ITEM_SENT_TO_CLIENT,     counterInstanceName);
			// Started after both counters are assigned, because ProcessRequest and the send
			// methods use them.
			_task = MonitoredTask.ExecuteTask(ProcessRequest, $"{nameof(HistoricalDataRequest)}:{nameof(ProcessRequest)}");
		}

		/// <summary>
		/// receive the request to cancel the pending query. No notification is sent to the client, use silently
		/// </summary>
		public void Cancel()
		{
			_logger.Debug("HistoricalDataRequest.Cancel - Called for request {0}", _clientRequestId);
			_abort = true;
			// Blocks until ProcessRequest returns. The abort flag is checked only before each item
			// is buffered, and callbacks already handed to their own tasks may still be running
			// afterwards.
			_task.Wait();
			_logger.Debug("HistoricalDataRequest.Cancel - Complete for request {0}", _clientRequestId);
		}

		public void Dispose()
		{
			//to avoid deleting instance at the same time when a sendPacket has been synchronized and wait closed connection
			lock (_stopThreadLock)
			{
				// The null-conditional calls skip any counter that is null.
				_dataItemSentToClient?.Dispose();
				_pendingClientCallCounter?.Dispose();
			}			
		}

		/// <summary>send data from the storage to service network client.</summary>
		private void ProcessRequest()
		{
			try
			{
				try
				{
					using (var reader = _historicalDataService.HistoricalDataManager.GetDataReader(_requestFilter, false))
					{
						// A batch is also sent once more than one second has passed since the
						// begin notification or the previous data packet.
						var LOG_TIME_THRESHOLD = TimeSpan.FromSeconds(1);
						

						//send begin notification
						NotifyBegin();
						var approxSizeReadLog = LantariaEnvironment.Instance.Now;

						var          data     = new List<ILantariaDataItem>();
						long         approxSize   = 0;
						while (reader.TryRead(out var item))
						{
							if (_abort)
							{
								_logger.Debug("HistoricalDataRequest.ExecuteRequest - Connection Closed, aborting pending request {0}.", _clientRequestId);
								NotifyCancel();
								return;
							}

							//send the data
							data.Add(item);
							// Items without a measurement are still sent but add nothing to the
							// size estimate.
							if (item.HasMeasurement)
							{
								approxSize += item.DataSize;
							}

							// With items of DataSize 100000, approxSize reaches 500000 at the
							// fifth item, so a batch of five is sent. The sent list goes to a
							// callback task that may still be running, so a new list is allocated
							// instead of clearing the old one.
							if (approxSize >= MAX_REQUEST_BUFFER_SIZE || LantariaEnvironment.Instance.Now - approxSizeReadLog > LOG_TIME_THRESHOLD)
							{
								NotifyData(data, approxSize);
								approxSizeReadLog = LantariaEnvironment.Instance.Now;
								data = new List<ILantariaDataItem>();
								approxSize = 0;
							}
						}

						// Sends the remaining batch, even when it is empty, before the end packet.
						NotifyData(data, approxSize);

						//send end notification
						NotifyEnd(reader.DecimationInformation);
					}
				}
				catch (Exception ex)
				{
					// The error packet is sent before logging and carries number 0.
					NotifyError();
					_logger.Error(ex);
				}
			}
			catch (Exception ex)
			{
				// Catches exceptions raised while sending the error packet or logging, so none
				// escape the task.
				_logger.Error(ex);
			}
		}

		/// <summary>Sends a historical data packet.</summary>
		/// <param name="requestId">Request identifier.</param>
		/// <param name="data">Data items.</param>
		/// <param name="decimationInformation">Decimation infos</param>
		/// <param name="packetId">Packet identifier.</param>
		/// <param name="packetNumber">Packet number.</param>
		private void SendHistoricalData(Guid                                             requestId,
			List<ILantariaDataItem>                        data,
			IEnumerable<DecimationInformation> decimationInformation,
			DataPacketIdentifier                      packetId,
			int                                packetNumber)
		{
			// Incremented before the callback task starts and decremented after
			// ExecuteCallbackSafely returns, so it counts callbacks that are queued or in
			// progress.
			_pendingClientCallCounter.Increment();
			// Returns without waiting for the callback, so the reading loop does not wait on the
			// client.
			MonitoredTask.ExecuteTask(() =>
				{
					_historicalDataService.ExecuteCallbackSafely("HandleHistoricalData",
						() =>
						{
							_historicalDataService.Callback.HandleHistoricalData(requestId,
									data,
									decimationInformation,
									packetId,
									packetNumber);
						},
						true,
						false);
					_pendingClientCallCounter.Decrement();
				},
				$"{nameof(HistoricalDataRequest)}:{nameof(_historicalDataService.ExecuteCallbackSafely)}");
		}

		/// <summary>Notifies begin packet.</summary>
		private void NotifyBegin()
		{
			// Post-increment: the begin packet is 1, so the first data packet is 2.
			SendHistoricalData(_clientRequestId,
				null,
				null,
				DataPacketIdentifier.FirstPacket,
				_packetNumber++);
			_logger.Debug("HistoricalDataRequest.NotifyBegin - Sent for request {0}.", _clientRequestId);
		}

		/// <summary>Notifies data packet.</summary>
		private void NotifyData(List<ILantariaDataItem> items, long approxSize)
		{
			// The rate counter is raised by the batch size before the send.
			_dataItemSentToClient.IncrementBy(items.Count);
			SendHistoricalData(_clientRequestId,
				items,
				null,
				DataPacketIdentifier.IntermediatePacket,
				_packetNumber++);
			_dataItemSentCount += items.Count;
			_logger.Debug("HistoricalDataRequest.NotifyData - DataPacket  {1} for request : {0}, of length = {2}, of data size {3}, total count = {4}", _clientRequestId, _packetNumber, items.Count, approxSize, _dataItemSentCount);
		}

		/// <summary>Notifies cancel packet.</summary>
		private void NotifyCancel()
		{
			// Uses the current number without incrementing, which is one past the last data
			// packet.
			SendHistoricalData(_clientRequestId,
				null,
				null,
				DataPacketIdentifier.CancelPacket,
				_packetNumber);
			_logger.Debug("HistoricalDataRequest.NotifyCancel - Sent for request {0}.", _clientRequestId);
		}

		/// <summary>Notifies end packet.</summary>
		private void NotifyEnd(IEnumerable<DecimationInformation> decimationInformation)
		{
			// Also takes the current number, for example 4 after data packets 2 and 3.
			SendHistoricalData(_clientRequestId,
				null,
				decimationInformation,
				DataPacketIdentifier.LastPacket,
				_packetNumber);
			_logger.Debug("HistoricalDataRequest.NotifyEnd - Sent for request {0}. Number of items sent = {1}", _clientRequestId, _dataItemSentCount);
		}

		/// <summary>Notifies An Exception.</summary>
		private void NotifyError()
		{
			// Error packets carry 0 whatever number the last packet had.
			SendHistoricalData(_clientRequestId,
				null,
				null,
				DataPacketIdentifier.ErrorPacket,
				0);
			_logger.Debug("HistoricalDataRequest.NotifyError - Sent for request {0}.", _clientRequestId);
		}
	}
}
