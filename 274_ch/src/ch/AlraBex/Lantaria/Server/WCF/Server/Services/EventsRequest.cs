/*
 * Streams the events that match a filter to a service client as numbered callback packets, on a
 * background task that the constructor starts. ExecuteRequest sends a first marker, then batches
 * of events read from storage, then a last marker. If the request is aborted or fails, a cancel or
 * error marker takes the place of what remains. Cancel raises a flag that the read loop checks
 * before each event, and then blocks until the task ends. All packets share one counter, so each
 * packet carries the next number in order.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration.Filters.Events;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Events;
using ch.AlraBex.Lantaria.Server.Common;
using ch.AlraBex.Lantaria.Threading;

#endregion

namespace ch.AlraBex.Lantaria.Server.WCF.Server.Services
{
	internal class EventsRequest
	{
		/// <summary>
		/// A buffered batch is sent as soon as it holds this many events.
		/// </summary>
		private const int MAX_PACKET_SIZE = 500;
		private readonly EventsService m_service;
		private readonly IStorageManager m_storageManager;
		private readonly EventFilter m_request;
		private readonly System.Threading.Tasks.Task m_task;
		private bool m_abort;

		/// <summary>
		/// A batch is also sent once more than this time has passed since the previous packet. The
		/// time is measured only when the next event is read.
		/// </summary>
		private static readonly TimeSpan    m_sendEventsTimeout = TimeSpan.FromMilliseconds(500);
		private static readonly Logger      _logger             = LoggerProvider.GetLogger(nameof(EventsRequest));

		public EventsRequest(Guid requestId, EventsService service, IStorageManager storageManager, EventFilter request)
		{
			Id = requestId;
			m_service        = service            ?? throw new ArgumentNullException(nameof(service));
			m_storageManager = storageManager     ?? throw new ArgumentNullException(nameof(storageManager));
			m_request        = request            ?? throw new ArgumentNullException(nameof(request));
			// Reading begins as soon as the request is constructed, and m_task is what Cancel
			// waits on.
			m_task = MonitoredTask.ExecuteTask(ExecuteRequest, $"{nameof(EventsRequest)}:{nameof(ExecuteRequest)}:{Id}");
		}

		public Guid Id { get; }

		#region Private methods

		/// <summary>
		/// The first marker takes 1, and each sent packet increments the counter. With 1200 events
		/// read quickly the packets are 1 (first), 2 and 3 (500 each), 4 (200) and 5 (last).
		/// </summary>
		private int m_packetNumber = 1;

		/// <summary>Cancels the query.</summary>
		public void Cancel()
		{
			_logger.Debug("EventsRequest.Cancel - Called for request {0}", Id);
			m_abort = true;
			// Blocks until ExecuteRequest returns. The flag is only seen before the next event is
			// handled, so a reader that has no more events ends the loop normally and the last
			// marker is still sent.
			m_task.Wait();
			_logger.Debug("EventsRequest.Cancel - Complete for request {0}", Id);
		}

		private void ExecuteRequest()
		{
			try
			{
				try
				{
					var m_eventFilter = m_request;
					using (var reader = m_storageManager.EventsAccess.ExecuteReader(m_eventFilter))
					{
						var packet = new List<ILantariaEventItem>();

						//notify client to start receiving events.
						SendPacket(null, DataPacketIdentifier.FirstPacket, m_packetNumber);
						var elapsedTime = LantariaEnvironment.Instance.Now;
						m_packetNumber++;

						while (reader.TryRead(out var evt))
						{
							if (m_abort)
							{
								_logger.Debug("EventsRequest.ExecuteRequest - Con. Closed, aborting pending request {0}.", Id);
								SendPacket(null, DataPacketIdentifier.CancelPacket, m_packetNumber);
								return;
							}

							//send events to the client in a packet, only MAX_PACKET_SIZE events can be sent at a time.
							packet.Add(evt);
							// Keep buffering while under the size cap and within the timeout. The
							// event that brings the batch to 500, or arrives more than 500 ms
							// after the last packet, triggers the send.
							if ((packet.Count < MAX_PACKET_SIZE) &&
								(LantariaEnvironment.Instance.Now.Subtract(elapsedTime).CompareTo(m_sendEventsTimeout) <= 0))
						
								continue;

							SendPacket(packet.ToArray(), DataPacketIdentifier.IntermediatePacket, m_packetNumber);
							elapsedTime = LantariaEnvironment.Instance.Now;
							packet.Clear();
							m_packetNumber++;
						}

						//if there are remaining events to send
						if (packet.Count > 0)
						{
							SendPacket(packet.ToArray(), DataPacketIdentifier.IntermediatePacket, m_packetNumber);
							m_packetNumber++;
						}

						//notify the client that sending process is finished.
						SendPacket(null, DataPacketIdentifier.LastPacket, m_packetNumber);
					}
				}
				catch (Exception ex)
				{
					//notify the client that an error occured during sending process.
					_logger.Error(ex);
					// The error marker carries the next unused number, one past the last packet
					// the client received.
					SendPacket(null, DataPacketIdentifier.ErrorPacket, m_packetNumber);
				}
			}
			catch (Exception ex)
			{
				// Catches exceptions raised while logging or sending the error marker, so none
				// escape the background task.
				_logger.Error(ex);
			}
		}

		/// <summary>send a packet of historical events</summary>
		/// <param name="events"></param>
		/// <param name="packetId"></param>
		/// <param name="packetNumber"></param>
		private void SendPacket(ILantariaEventItem[] events, DataPacketIdentifier packetId, int packetNumber)
		{
			// The events array is null for first, last, cancel and error markers.
			m_service.ExecuteCallbackSafely("HandleHistoricalEvents",
				() =>
				{
					m_service.Callback.HandleHistoricalEvents(Id, events, packetId, packetNumber);
				},
				true,
				false);
		}

		#endregion
	}
}
