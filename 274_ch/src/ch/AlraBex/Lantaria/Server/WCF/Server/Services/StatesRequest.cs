/*
 * Streams the state history that matches a filter to a service client as numbered callback
 * packets, on a background task that the constructor starts. ExecuteRequest sends a first marker,
 * then batches of states read from storage, then a last marker. A cancel or error marker replaces
 * the rest if the request is aborted or fails. Cancel raises a flag checked before each state and
 * waits for the task. The reader is disposed before the final batch and the last marker are sent,
 * and those two steps use only the buffered list.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration.Filters.States;
using ch.AlraBex.Lantaria.Common.Configuration.Items.States;
using ch.AlraBex.Lantaria.Server.Common;
using ch.AlraBex.Lantaria.Threading;

#endregion

namespace ch.AlraBex.Lantaria.Server.WCF.Server.Services
{
	internal class StatesRequest
	{
		/// <summary>
		/// A buffered batch is sent once it holds this many states.
		/// </summary>
		private const int MAX_PACKET_SIZE = 500;
		private readonly StatesService m_service;
		private readonly IStorageManager m_storageManager;
		private readonly StatesFilter m_statesRequest;
		private readonly System.Threading.Tasks.Task m_task;
		private bool m_abort;

		/// <summary>
		/// A batch is also sent once more than this time has passed since the previous packet,
		/// measured when the next state is read.
		/// </summary>
		private static readonly TimeSpan m_sendStatesTimeout    = TimeSpan.FromMilliseconds(500);
		private static readonly Logger   _logger                = LoggerProvider.GetLogger(nameof(StatesRequest));

		public Guid Id { get; }

		public StatesRequest(Guid requestId, StatesService service, IStorageManager storageManager, StatesFilter request)
		{
			m_service        = service        ?? throw new ArgumentNullException(nameof(service));
			m_storageManager = storageManager ?? throw new ArgumentNullException(nameof(storageManager));
			m_statesRequest  = request        ?? throw new ArgumentNullException(nameof(request));
			Id               = requestId;
			// Reading begins immediately on construction, and m_task is what Cancel waits on.
			m_task = MonitoredTask.ExecuteTask(ExecuteRequest, $"{nameof(StatesRequest)}:{nameof(ExecuteRequest)}:{Id}");
		}

		#region Private methods

		/// <summary>
		/// The first marker takes 1, and each sent packet increments the counter. With 700 states
		/// read quickly the packets are 1 (first), 2 (500), 3 (200) and 4 (last).
		/// </summary>
		private int m_packetNumber = 1;

		/// <summary>Cancels the query.</summary>
		public void Cancel()
		{
			_logger.Debug("StatesRequest.Cancel - Called for request {0}", Id);
			m_abort = true;
			// Waits for ExecuteRequest to return. If the reader has no more states, the loop ends
			// normally and the last marker is still sent.
			m_task.Wait();
			_logger.Debug("StatesRequest.Cancel - Complete for request {0}", Id);
		}

		/// <summary>send states to the service network client.</summary>
		private void ExecuteRequest()
		{
			try
			{
				try
				{
					var request    = m_statesRequest;
					// Declared outside the using block so the leftover batch can be sent after the
					// reader is disposed.
					var statesList = new List<ILantariaStateItem>();
					using (var reader = m_storageManager.StatesAccess.ExecuteReader(request))
					{
						//notify client to start receiving states.
						SendPacket(null, DataPacketIdentifier.FirstPacket, m_packetNumber);
						var elapsedTime = LantariaEnvironment.Instance.Now;
						m_packetNumber++;

						while (reader.TryRead(out var state))
						{
							if (m_abort)
							{
								_logger.Debug("StatesRequest.ExecuteRequest - Con. Closed, aborting pending request {0}.", Id);
								SendPacket(null, DataPacketIdentifier.CancelPacket, m_packetNumber);
								return;
							}

							//send states to the client in a packet, only MAX_PACKET_SIZE states can be sent at a time.
							statesList.Add(state);
							// Keep buffering while under the size limit and within the timeout.
							// The state that brings the list to 500, or arrives more than 500 ms
							// after the last packet, triggers the send.
							if ((statesList.Count < MAX_PACKET_SIZE) &&
								(LantariaEnvironment.Instance.Now.Subtract(elapsedTime).CompareTo(m_sendStatesTimeout) <= 0))

								continue;

							SendPacket(statesList.ToArray(), DataPacketIdentifier.IntermediatePacket, m_packetNumber);
							elapsedTime = LantariaEnvironment.Instance.Now;
							statesList.Clear();
							m_packetNumber++;
						}
					}

					//if there are remaining states to send
					if (statesList.Count > 0)
					{
						SendPacket(statesList.ToArray(), DataPacketIdentifier.IntermediatePacket, m_packetNumber);
						m_packetNumber++;
					}

					//notify the client that sending process is finished.
					SendPacket(null, DataPacketIdentifier.LastPacket, m_packetNumber);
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
				// escape the task.
				_logger.Error(ex);
			}
		}

		/// <summary>send a packet of state history</summary>
		/// <param name="events"></param>
		/// <param name="packetId"></param>
		/// <param name="packetNumber"></param>
		private void SendPacket(ILantariaStateItem[] events, DataPacketIdentifier packetId, int packetNumber)
		{
			// The array is null for first, last, cancel and error markers.
			m_service.ExecuteCallbackSafely("HandleHistoricalStates",
				() =>
				{
					m_service.Callback.HandleHistoricalStates(Id, events, packetId, packetNumber);
				},
				true,
				false);
		}

		#endregion
	}
}
